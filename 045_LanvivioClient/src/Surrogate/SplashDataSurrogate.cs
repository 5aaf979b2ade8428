/*
 * Exposes an ISplashData by delegating each property read and each update call to the core object
 * kept by AbstractSurrogate. Nothing is cached: every getter calls getCore again, so a value
 * reflects the core at the moment of the read, including right after an Update call. The surrogate
 * holds no fields of its own, and all state lives in the core.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class SplashDataSurrogate : AbstractSurrogate, ISplashData
    {
        public SplashDataSurrogate()
            : base()
        { }

        public SplashDataSurrogate(ISplashData core)
            : base(core)
        { }


        /// <summary>
        /// Recomputed on every call; as returns null when core is missing or of another type, so
        /// the failure shows up as a NullReferenceException in whichever member is called first.
        /// </summary>
        private ISplashData getCore()
        {
            return core as ISplashData;
        }


        public bool Editable
        {
            get { return getCore().Editable; }
        }

        public bool IsPrivateNoteAvailable
        {
            get { return getCore().IsPrivateNoteAvailable; }
        }


        public SplashOptionsType SplashOption
        {
            get { return getCore().SplashOption; }
        }

        public string SplashImageTitle
        {
            get { return getCore().SplashImageTitle; }
        }

        public string SplashImagePath
        {
            get { return getCore().SplashImagePath; }
        }

        /// <summary>
        /// The surrogate adds no copy of its own, so whatever array the core returns reaches the
        /// caller.
        /// </summary>
        public byte[] SplashImage
        {
            get { return getCore().SplashImage; }
        }

        public string SplashImageURL
        {
            get { return getCore().SplashImageURL; }
        }

        public SplashButtonType SplashButtonTitle
        {
            get { return getCore().SplashButtonTitle; }
        }

        public string SplashPublicText
        {
            get { return getCore().SplashPublicText; }
        }

        public string SplashPrivateText
        {
            get { return getCore().SplashPrivateText; }
        }

        public WSBResponse UpdateImagePath(string splashImagePath)
        {
            return getCore().UpdateImagePath(splashImagePath);
        }

        public WSBResponse UpdateImageURL(string splashImageURL)
        {
            return getCore().UpdateImageURL(splashImageURL);
        }

        public WSBResponse UpdateSplashOption(SplashOptionsType splashOption)
        {
            return getCore().UpdateSplashOption(splashOption);
        }

        /// <summary>
        /// One method serves both text properties; isPrivate is passed through as given and is not
        /// checked against IsPrivateNoteAvailable here.
        /// </summary>
        public WSBResponse UpdateSplashText(string splashText, bool isPrivate)
        {
            return getCore().UpdateSplashText(splashText, isPrivate);
        }

        public WSBResponse UpdateSplashButtonTitle(SplashButtonType splashButtonTitle)
        {
            return getCore().UpdateSplashButtonTitle(splashButtonTitle);
        }
    }
}
