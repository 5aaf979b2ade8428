/*
 * A serializable action carrying the inputs for creating content: an array of content info
 * strings, a destination business object, a content location, and two flags, TrimIndexes and
 * ReplaceContent.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WSActionCreateContentWithDnD : AbstractAction
    {
        /// <summary>
        /// The array is kept by reference and is null until set.
        /// </summary>
        private string[] contentInfo;
        private IBusinessObject destinationObject;
        private ContentLocation contentLocation;
        /// <summary>
        /// Both flags start false, and contentLocation holds its type's default value until set.
        /// </summary>
        private bool trimIndexes;
        private bool replaceContent;

        public WSActionCreateContentWithDnD(ObjectId id)
            : base(id)
        { }

        public string[] ContentInfo
        {
            get { return contentInfo; }
            set { contentInfo = value; }
        }

        public IBusinessObject DestinationObject
        {
            get { return destinationObject; }
            set { destinationObject = value; }
        }

        public ContentLocation ContentLocation
        {
            get { return contentLocation; }
            set { contentLocation = value; }
        }

        public bool TrimIndexes
        {
            get { return trimIndexes; }
            set { trimIndexes = value; }
        }

        public bool ReplaceContent
        {
            get { return replaceContent; }
            set { replaceContent = value; }
        }
    }
}
