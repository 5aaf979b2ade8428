/*
 * Event data that describes where a new item of a given type is to be created: a workspace, a
 * target business object and whether the item goes inside that target, plus optional file-system
 * content and an on-the-fly flag.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    public class NewItemArgs : EventArgs
    {
        IWorkspace targetWorkSpace;
        NewItemType itemType;
        IBusinessObject targetItem;
        bool insideTarget;

        public IWorkspace TargetWorkSpace
        {
            get { return (targetWorkSpace); }
        }

        public NewItemType ItemType
        {
            get { return (itemType); }
        }

        public IBusinessObject TargetItem
        {
            get { return (targetItem); }
            set {targetItem=value;}
        }

        public bool InsideTarget
        {
            get { return (insideTarget); }
            set { insideTarget = value; }
        }

        /// <summary>
        /// Leaves FileSystemContent null and OnFly false. The workspace and item type cannot change
        /// after either constructor runs.
        /// </summary>
        public NewItemArgs(IWorkspace targetWorkSpace, NewItemType itemType, IBusinessObject targetItem, bool insideTarget)
        {
            this.targetWorkSpace = targetWorkSpace;
            this.itemType = itemType;
            this.targetItem = targetItem;
            this.insideTarget = insideTarget;
        }

		 /// <summary>
		 /// Filled only by the six-argument constructor or by the setter, and stored as the
		 /// reference the caller passed.
		 /// </summary>
		 private ICollection<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> fileSystemContent;
        private bool onFly;
		
		public ICollection<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> FileSystemContent
        {
            get { return fileSystemContent; }
            set { fileSystemContent = value; }
        }
        public bool OnFly
        {
            get { return onFly; }
            set { onFly = value; }
        }

        /// <summary>
        /// Does the same as the four-argument constructor, and also records the file-system entries
        /// and the on-the-fly flag in one step.
        /// </summary>
        public NewItemArgs(IWorkspace targetWorkSpace, NewItemType itemType, IBusinessObject targetItem, bool insideTarget, ICollection<Lanvivio.Common.Utilities.LongPaths.FileSystemInfo> fileSystemContent, bool onFly)
        {
            this.targetWorkSpace = targetWorkSpace;
            this.itemType = itemType;
            this.targetItem = targetItem;
            this.insideTarget = insideTarget;
            this.fileSystemContent = fileSystemContent;
            this.onFly = onFly;
        }

    }
}
