/*
 * Holds one footer image entry as a plain data record: an id, an ordering number, a title, the
 * image bytes, a path, a URL and a flag. Each property reads or writes its field directly, with no
 * checks or conversions.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Marked serializable, so runtime serialization copies every field, the image byte array
    /// included.
    /// </summary>
    [Serializable]
    public class FooterImageData
    {
        #region Member Variables

        private long imageId;

        private int orderNumber;

        private string footerImageTitle;

        private byte[] footerImage;

        private string footerImagePath;

        private string footerImageURL;
        
        /// <summary>
        /// Starts false and nothing in this class changes it, so it becomes true only when a caller
        /// sets HasData.
        /// </summary>
        private bool hasData = false;

        #endregion

        #region Properties

        public long ImageId
        {
            get { return imageId; }
            set { imageId = value; }
        }

        public int OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public string FooterImageTitle
        {
            get { return footerImageTitle; }
            set { footerImageTitle = value; }
        }

        public byte[] FooterImage
        {
            get { return footerImage; }
            set { footerImage = value; }
        }

        public string FooterImagePath
        {
            get { return footerImagePath; }
            set { footerImagePath = value; }
        }

        public string FooterImageURL
        {
            get { return footerImageURL; }
            set { footerImageURL = value; }
        }

        public bool HasData
        {
            get { return hasData; }
            set { hasData = value; }
        }

        #endregion
    }
}
