/*
 * Mutable value type naming a document's ownership type with an optional owning group and user;
 * CompareTo reports whether two such values match.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public struct DocumentOwnership: IComparable
    {
        public DocumentOwnershipType OwnershipType;
        public IWorkspaceUserGroup OwningGroup;
        public IWorkspaceUser OwningUser;

        /// <summary>
        /// Returns 0 only when ownership type, group Id and user Id all match, with two nulls
        /// counting as a match; any difference returns -1, never 1. For example, the same type and
        /// group with one user null and the other set gives -1. obj must be a boxed
        /// DocumentOwnership: null throws NullReferenceException and another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            int iRet = -1;
            DocumentOwnership docOwner = (DocumentOwnership)obj;
            if (docOwner.OwnershipType == this.OwnershipType)
            {
                iRet = 0;
            }
            else
            {
                return -1; // no further comparisons necessary
            }
            if (docOwner.OwningGroup == null && this.OwningGroup == null)
            {
                iRet = 0;
            }
            else if (docOwner.OwningGroup != null && this.OwningGroup != null && docOwner.OwningGroup.Id == this.OwningGroup.Id)
            {
                iRet = 0;
            }
            else
            {
                return -1; // no further comparisons necessary
            }
            if (docOwner.OwningUser == null && this.OwningUser == null)
            {
                iRet = 0;
            }
            else if (docOwner.OwningUser != null && this.OwningUser != null && docOwner.OwningUser.Id == this.OwningUser.Id)
            {
                iRet = 0;
            }
            else
            {
                return -1; // no further comparisons necessary
            }
            return iRet;
        }
    }
}
