/*
 * Acts as the client-side splash data object: each Update method builds one action keyed by the
 * proxy's Id, copies its arguments onto it and returns the result of the inherited send cast to
 * WSBResponse. The ten properties are plain fields that hold values locally; assigning them sends
 * nothing. None of the Update methods write back to them, so after UpdateSplashOption the
 * SplashOption property still holds its earlier value until something assigns it. The class is
 * marked Serializable, so these fields go with the object when it is serialized.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class SplashDataProxy : AbstractProxy, ISplashData
    {
        #region Attributes
        private bool editable;
        private bool isPrivateNoteAvailable;
        private SplashOptionsType splashOption;
        private string splashImageTitle;
        private string splashImagePath;
        /// <summary>
        /// Holds the image bytes as given; the getter returns the same array reference, so changes
        /// a caller makes to that array are seen here too.
        /// </summary>
        private byte[] splashImage;
        private string splashImageURL;
        private SplashButtonType splashButtonTitle;
        private string splashPublicText;
        private string splashPrivateText;
        #endregion

        #region Constructor
        public SplashDataProxy(ObjectId id)
            : base(id)
		{}
        #endregion

        #region Methods
        /// <summary>
        /// Only the path string is sent; the SplashImage bytes held by this proxy are not included
        /// in the action.
        /// </summary>
        public WSBResponse UpdateImagePath(string splashImagePath)
        {
            SplashDataActionUpdateImagePath action = new SplashDataActionUpdateImagePath(Id);
            action.SplashImagePath = splashImagePath;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateImageURL(string splashImageURL)
        {
            SplashDataActionUpdateImageURL action = new SplashDataActionUpdateImageURL(Id);
            action.SplashImageURL = splashImageURL;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateSplashOption(SplashOptionsType splashOption)
        {
            SplashDataActionUpdateSplashOption action = new SplashDataActionUpdateSplashOption(Id);
            action.SplashOption = splashOption;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// One call carries both the text and the isPrivate flag; the local SplashPublicText and
        /// SplashPrivateText properties are not touched by it.
        /// </summary>
        public WSBResponse UpdateSplashText(string splashText, bool isPrivate)
        {
            SplashDataActionUpdateSplashText action = new SplashDataActionUpdateSplashText(Id);
            action.IsPrivate = isPrivate;
            action.SplashText = splashText;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The value is a SplashButtonType rather than a string, and it is copied onto the action
        /// unchanged; the local SplashButtonTitle field is left as it was.
        /// </summary>
        public WSBResponse UpdateSplashButtonTitle(SplashButtonType splashButtonTitle)
        {
            SplashDataActionUpdateSplashButtonTitle action = new SplashDataActionUpdateSplashButtonTitle(Id);
            action.SplashButtonTitle = splashButtonTitle;
            return (WSBResponse)send(action);
        }

        #endregion
        #region Properties
        public bool Editable
        {
            get { return this.editable; }
            set { this.editable = value; }
        }

        public bool IsPrivateNoteAvailable
        {
            get { return this.isPrivateNoteAvailable; }
            set { this.isPrivateNoteAvailable = value; }
        }

        public SplashOptionsType SplashOption
        {
            get { return this.splashOption; }
            set { this.splashOption = value; }
        }

        public string SplashImageTitle
        {
            get { return this.splashImageTitle; }
            set { this.splashImageTitle = value; }
        }

        public string SplashImagePath
        {
            get { return this.splashImagePath; }
            set { this.splashImagePath = value; }
        }

        public byte[] SplashImage
        {
            get { return this.splashImage; }
            set { this.splashImage = value; }
        }

        public string SplashImageURL
        {
            get { return this.splashImageURL; }
            set { this.splashImageURL = value; }
        }

        public SplashButtonType SplashButtonTitle
        {
            get { return this.splashButtonTitle; }
            set { this.splashButtonTitle = value; }
        }

        public string SplashPublicText
        {
            get { return this.splashPublicText; }
            set { this.splashPublicText = value; }
        }

        public string SplashPrivateText
        {
            get { return this.splashPrivateText; }
            set { this.splashPrivateText = value; }
        }

        #endregion
    }
}
