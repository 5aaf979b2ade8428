/*
 * Declares a splash screen's settings: an option type, an image given by title, path, raw bytes or
 * URL, a button title, and public and private text. Each setting changes through its own Update
 * call returning a WSBResponse.
 */
using System;
using System.Web;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ISplashData : IBusinessObject
    {
        #region Properties

        bool Editable { get; }
        bool IsPrivateNoteAvailable { get; }
        SplashOptionsType SplashOption { get; }
        string SplashImageTitle { get; }
        string SplashImagePath { get; }
        Byte[] SplashImage { get; }
        string SplashImageURL { get; }
        SplashButtonType SplashButtonTitle { get; }
        string SplashPublicText { get; }
        string SplashPrivateText { get; }

        #endregion Properties

        #region Methods

        WSBResponse UpdateImagePath(string splashImagePath);

        WSBResponse UpdateImageURL(string splashImageURL);

        WSBResponse UpdateSplashOption(SplashOptionsType splashOption);

        /// <summary>
        /// Public and private text share this one setter, told apart by isPrivate.
        /// </summary>
        WSBResponse UpdateSplashText(string splashText, bool isPrivate);

        WSBResponse UpdateSplashButtonTitle(SplashButtonType splashButtonTitle);

        #endregion Methods
    }
}
