/*
 * A node in a tree of workspace cloning options. Children holds nested nodes of the same type.
 * Each node carries a type, a selection type, a selection string, editable and applicable flags,
 * and an error state. Every property only stores and returns its field.
 */
using System;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.Workspace
{
    [Serializable]
    public class WorkspaceCloningOption
    {
        private WorkspaceCloningOptionType cloningOptionType;
        private WorkspaceCloningOptionSelectionType cloningOptionSelectionType;
        /// <summary>
        /// Starts as "ALL", so a new node already has a selection before any caller sets one.
        /// </summary>
        private string cloneOptionsSelection = "ALL";
        /// <summary>
        /// Null until assigned, so code that walks the tree must treat a null Children as a leaf.
        /// Assigned arrays are kept by reference.
        /// </summary>
        private WorkspaceCloningOption[] children;
        private bool isEditable;
        /// <summary>
        /// Starts true, unlike IsEditable and HasError, which start false.
        /// </summary>
        private bool isApplicable = true;
        private bool hasError;
        /// <summary>
        /// Starts as an empty string rather than null. HasError is a separate flag, and nothing
        /// here keeps the two consistent.
        /// </summary>
        private string errorCode=string.Empty;

        public WorkspaceCloningOptionType CloningOptionType
        {
            get
            {
                return cloningOptionType;
            }
            set
            {
                cloningOptionType = value;
            }
        }

        public WorkspaceCloningOptionSelectionType CloningOptionSelectionType
        {
            get
            {
                return cloningOptionSelectionType;
            }
            set
            {
                cloningOptionSelectionType = value;
            }
        }

        public WorkspaceCloningOption[] Children
        {
            get
            {
                return children;
            }
            set
            {
                children = (WorkspaceCloningOption[])value;
            }
        }

        public string CloneOptionsSelection
        {
            get
            {
                return cloneOptionsSelection;
            }
            set
            {
                cloneOptionsSelection = value;
            }
        }

        public bool IsEditable
        {
            get
            {
                return isEditable;
            }
            set
            {
                isEditable = value;
            }
        }

        public bool IsApplicable
        {
            get
            {
                return isApplicable;
            }
            set
            {
                isApplicable = value;
            }
        }

        public bool HasError
        {
            get
            {
                return hasError;
            }
            set
            {
                hasError = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

    }//end of class
}
