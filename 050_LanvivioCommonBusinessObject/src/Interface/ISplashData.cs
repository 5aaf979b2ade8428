/*
 * Splash screen settings: how often it shows, an image given by title, path, bytes or URL, a
 * button label, and public and private text. Each Update method changes one setting and returns a
 * WSBResponse.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ISplashData : IBusinessObject
    {
        bool Editable { get;}
        bool IsPrivateNoteAvailable { get; }
       
        SplashOptionsType SplashOption { get;}

        string SplashImageTitle { get;}

        string SplashImagePath { get;}

        byte[] SplashImage { get; }


        string SplashImageURL { get; }

        SplashButtonType SplashButtonTitle { get;}
        
        string SplashPublicText { get;}

        string SplashPrivateText { get; }

        WSBResponse UpdateImagePath(string splashImagePath);

        WSBResponse UpdateImageURL(string splashImageURL);

        WSBResponse UpdateSplashOption(SplashOptionsType splashOption);

        /// <summary>
        /// One method writes both texts; the isPrivate argument chooses which one.
        /// </summary>
        WSBResponse UpdateSplashText(string splashText, bool isPrivate);

        WSBResponse UpdateSplashButtonTitle(SplashButtonType splashButtonTitle);
    }
}
