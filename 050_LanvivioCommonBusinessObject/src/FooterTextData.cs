/*
 * Holds one footer text entry as a plain record: an id, an ordering number, the text, a URL text
 * and a flag. Each property reads or writes its field directly, with no checks.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
   public class FooterTextData
    {
        #region Member Variables

        private long textId;

        private int orderNumber;

        private string footerText;

        private string footerURLText;

        /// <summary>
        /// Stays false until a caller sets HasData; nothing in this class sets it.
        /// </summary>
        private bool hasData = false;

        #endregion

        #region Properties

        public long TextId
        {
            get { return textId; }
            set { textId = value; }
        }

        public int OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public string FooterText
        {
            get { return footerText; }
            set { footerText = value; }
        }

        public string FooterURLText
        {
            get { return footerURLText; }
            set { footerURLText = value; }
        }

        public bool HasData
        {
            get { return hasData; }
            set { hasData = value; }
        }

        #endregion
    }
}
