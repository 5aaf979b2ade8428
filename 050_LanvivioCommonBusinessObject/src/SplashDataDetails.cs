/*
 * Carries the settings for a splash display: an option choice, the image as a title, path, bytes
 * and URL, a button choice, and public and private text. Unlike most neighbouring types it has no
 * [Serializable] attribute.
 */
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject
{
    public class SplashDataDetails
    {
        private SplashOptionsType splashOption;
        private string splashImageTitle;
        private string splashImagePath;
        /// <summary>
        /// The setter keeps the caller's array reference and the getter hands it back unchanged, so
        /// changing the array's contents afterwards changes this object's image too.
        /// </summary>
        private byte[] splashImage;
        private string splashImageURL;
        /// <summary>
        /// Despite the Title in its name, it holds a SplashButtonType value, not text.
        /// </summary>
        private SplashButtonType splashButtonTitle;
        private string splashPublicText;
        private string splashPrivateText;

        public SplashOptionsType SplashOption
        {
            get { return splashOption; }
            set { splashOption = value; }
        }

        public string SplashImageTitle
        {
            get { return splashImageTitle; }
            set { splashImageTitle = value; }
        }

        public string SplashImagePath
        {
            get { return splashImagePath; }
            set { splashImagePath = value; }
        }

        public byte[] SplashImage
        {
            get { return splashImage; }
            set { splashImage = value; }
        }

        public string SplashImageURL
        {
            get { return splashImageURL; }
            set { splashImageURL = value; }
        }

        public SplashButtonType SplashButtonTitle
        {
            get { return splashButtonTitle; }
            set { splashButtonTitle = value; }
        }
        
        public string SplashPublicText
        {
            get { return splashPublicText; }
            set { splashPublicText = value; }
        }
        
        public string SplashPrivateText
        {
            get { return splashPrivateText; }
            set { splashPrivateText = value; }
        }
    }
}
