using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class FooterDataProxy : AbstractProxy, IFooterData
    {
        #region Attributes
        private bool editable;
        #endregion

        #region Constructor
        public FooterDataProxy(ObjectId id)
            : base(id)
		{}
        #endregion

        #region Methods

        /// <summary>
        /// A direct cast is used, so a result of any other type throws InvalidCastException, while
        /// a null result is returned as null.
        /// </summary>
        public FooterImageData[] GetFooterImageData()
        {
            FooterDataActionGetFooterImageData action = new FooterDataActionGetFooterImageData(Id);
            return (FooterImageData[])send(action);
        }

        public FooterTextData[] GetFooterTextData()
        {
            FooterDataActionGetFooterTextData action = new FooterDataActionGetFooterTextData(Id);
            return (FooterTextData[])send(action);
        }

        /// <summary>
        /// orderNumber is passed along unchanged; no range check happens here, so any int,
        /// including zero or negatives, reaches the action.
        /// </summary>
        public WSBResponse UpdateImage(string footerImagePath, int orderNumber)
        {
            FooterDataActionUpdateImage action = new FooterDataActionUpdateImage(Id);
            action.FooterImagePath = footerImagePath;
            action.OrderNumber = orderNumber;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateImageURL(string footerImageURL, int orderNumber)
        {
            FooterDataActionUpdateImageURL action = new FooterDataActionUpdateImageURL(Id);
            action.FooterImageURL = footerImageURL;
            action.OrderNumber = orderNumber;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateText(string footerText, int orderNumber)
        {
            FooterDataActionUpdateText action = new FooterDataActionUpdateText(Id);
            action.FooterText = footerText;
            action.OrderNumber = orderNumber;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateTextURL(string footerTextURL, int orderNumber)
        {
            FooterDataActionUpdateTextURL action = new FooterDataActionUpdateTextURL(Id);
            action.FooterTextURL = footerTextURL;
            action.OrderNumber = orderNumber;
            return (WSBResponse)send(action);
        }
        #endregion
        #region Properties
        public bool Editable
        {
            get { return this.editable; }
            set { this.editable = value; }
        }
        #endregion
    }
}
