/*
 * Holds a group of splash values as a plain serializable record: an image, a button title, text, a
 * URL, and PDF and Word documents stored as byte arrays. Each property stores and returns its
 * field without checks.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class WorkspaceAgreementData
    {
      
        private byte[] splashImage;

        public byte[] SplashImage
        {
            get { return splashImage; }
            set { splashImage = value; }
        }


        /// <summary>
        /// The string fields start as empty strings, so reading them before assignment gives ""
        /// rather than null. The three byte-array fields have no initializer and start null.
        /// </summary>
        private string splashButtonTitle = string.Empty;

        public string SplashButtonTitle
        {
            get { return splashButtonTitle; }
            set { splashButtonTitle = value; }
        }

        private string splashText = string.Empty;

        public string SplashText
        {
            get { return splashText; }
            set { splashText = value; }
        }

        private string splashUrl = string.Empty;

        public string SplashUrl
        {
            get { return splashUrl; }
            set { splashUrl = value; }
        }

        private byte[] splashPDFDoc;

        public byte[] SplashPDFDoc
        {
            get { return splashPDFDoc; }
            set { splashPDFDoc = value; }
        }
		
		private byte[] splashWordDoc;

        public byte[] SplashWordDoc
        {
            get { return splashWordDoc; }
            set { splashWordDoc = value; }
        }

    }


}
