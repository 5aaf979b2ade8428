/*
 * Presents an IFooterData by forwarding every member to the core object held by AbstractSurrogate.
 * Each call first goes through getCore, which casts core to IFooterData, and then returns the
 * core's result unchanged, so the surrogate keeps no state of its own.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class FooterDataSurrogate : AbstractSurrogate, IFooterData
    {
        public FooterDataSurrogate()
            : base()
        { }

        public FooterDataSurrogate(IFooterData core)
            : base(core)
        { }


        /// <summary>
        /// Casting with as means a core that is null or not an IFooterData yields null, and the
        /// member access that follows then throws NullReferenceException; every member here depends
        /// on this cast.
        /// </summary>
        private IFooterData getCore()
        {
            return core as IFooterData;
        }

        public bool Editable
        {
            get { return getCore().Editable; }
        }


        public FooterImageData[] GetFooterImageData()
        {
            return getCore().GetFooterImageData();
        }

        public FooterTextData[] GetFooterTextData()
        {
            return getCore().GetFooterTextData();
        }

        /// <summary>
        /// orderNumber is passed through unchecked, so any range rule and the content of the
        /// returned WSBResponse come from the core.
        /// </summary>
        public WSBResponse UpdateImage(string footerImagePath, int orderNumber)
        {
            return getCore().UpdateImage(footerImagePath, orderNumber);
        }

        public WSBResponse UpdateImageURL(string footerImageURL, int orderNumber)
        {
            return getCore().UpdateImageURL(footerImageURL, orderNumber);
        }

        public WSBResponse UpdateText(string footerText, int orderNumber)
        {
            return getCore().UpdateText(footerText, orderNumber);
        }

        public WSBResponse UpdateTextURL(string footerTextURL, int orderNumber)
        {
            return getCore().UpdateTextURL(footerTextURL, orderNumber);
        }
    }
}
