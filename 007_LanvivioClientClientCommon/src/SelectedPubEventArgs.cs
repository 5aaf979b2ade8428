/*
 * Event data for a selection of business objects in a workspace, with permission flags and a
 * Cancel flag that handlers can set. The richer constructor also records whether the selection is
 * a single folder.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    public class SelectedPubEventArgs
        : EventArgs
    {
        ICollection<IBusinessObject> selectedObjects;
        IWorkspace selectedWorkspace;
        bool permissionNewContentOnly;
        bool isProtectionMode;
        bool isAllowAddOnly;
        bool cancel;
		private bool isFolderCustomField = false;

        public bool IsProtectionMode
        {
            get { return isProtectionMode; }
            set { isProtectionMode = value; }
        }

        public bool PermissionNewContentOnly
        {
            get { return permissionNewContentOnly; }
            set { permissionNewContentOnly = value; }
        }

        public bool IsAllowAddOnly
        {
            get { return isAllowAddOnly; }
            set { isAllowAddOnly = value; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// Leaves the selection and the workspace null, and all flags start false.
        /// </summary>
        public SelectedPubEventArgs()
        {
        }

        public SelectedPubEventArgs(ICollection<IBusinessObject> selectedObjects, IWorkspace selectedWorkspace)
        {
            this.selectedObjects = selectedObjects;
            this.selectedWorkspace = selectedWorkspace;
        }

        /// <summary>
        /// IsFolderCustomField becomes true only when exactly one object is selected and that
        /// object is an IContent that is also an IFolder. An empty, null or multi-item selection,
        /// such as two folders, leaves it false. IsProtectionMode and Cancel are not set here.
        /// </summary>
        public SelectedPubEventArgs(ICollection<IBusinessObject> selectedObjects, IWorkspace selectedWorkspace, bool permissionNewContentOnly, bool isAllowAddOnly)
        {
            IContent obj = null;
            this.selectedObjects = selectedObjects;

            if (selectedObjects != null)
            {
                if (selectedObjects.Count == 1)
                {
                    // ICollection has no indexer, so the single element is read through its
                    // enumerator. Count being 1 guarantees that MoveNext succeeds.
                    IEnumerator<IBusinessObject> ie = selectedObjects.GetEnumerator();
                    ie.MoveNext();
                    obj = ie.Current as IContent;
                }
                if (obj != null)
                {
                    if (obj is IFolder)
                    {
                        this.IsFolderCustomField = true;
                    }
                }
            }

            this.selectedWorkspace = selectedWorkspace;
            this.permissionNewContentOnly = permissionNewContentOnly;
            this.isAllowAddOnly = isAllowAddOnly;
        }


        public IWorkspace SelectedWorkspace
        {
            get { return (selectedWorkspace); }
        }

        /// <summary>
        /// Can be reassigned after construction, but doing so does not recompute
        /// IsFolderCustomField.
        /// </summary>
        public ICollection<IBusinessObject> SelectedObjects
        {
            get { return (selectedObjects); }
            set { selectedObjects = value; }
        }

        public bool IsFolderCustomField
        {
            get
            {
                return isFolderCustomField;
            }

            set
            {
                isFolderCustomField = value;
            }
        }
    }
}
