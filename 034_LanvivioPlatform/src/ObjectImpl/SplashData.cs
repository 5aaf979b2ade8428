/*
 * Holds the settings of a workspace splash screen: an option, an image loaded from a file path or
 * given by URL, a button title, and public and private texts. Each Update method changes one
 * setting, records ChangeStatus.Updated in a bit-flag status and calls MarkDirty, and the action
 * handlers registered in addHandlers route incoming actions to those methods. Callers get a copy
 * of the state through createProxy or clone, and SetPropertiesFromClone writes a clone's values
 * back. DisplayStatus turns the combined status flags into either Updated or NotChanged.
 */
#region Namespaces
using System;


using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;


#endregion

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class SplashData : AbstractBusinessObject, ISplashData
    {
        #region Fields
        /// <summary>
        /// Starts as true, so a new splash object is editable until a caller sets the flag to
        /// false.
        /// </summary>
        private bool editable = true;
        private bool isPrivateNoteAvailable;
        private SplashOptionsType splashOption;
        private string splashImageTitle;
        private string splashImagePath;
        private byte[] splashImage;
        private string splashImageURL;
        private SplashButtonType splashButtonTitle;
        private string splashPublicText;
        private string splashPrivateText;
        /// <summary>
        /// Bit flags combined with |, tested with &amp; and cleared with ^ in setStatus,
        /// removeStatus and hasStatus; DisplayStatus is derived from it.
        /// </summary>
        ChangeStatus aggregateStatus;
        #endregion
        #region Constructors
        public SplashData(AbstractWorkspace workspace)
            : base(workspace)
        { }
        #endregion
        #region Properties

        public bool Editable
        {
            get { return editable; }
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

        #region Interface Implementations

        /// <summary>
        /// Unlike the other Update methods, this one does not compare against the current value, so
        /// passing the same path still reloads the bytes, sets Updated and marks the object dirty.
        /// The response is always Success.
        /// </summary>
        public WSBResponse UpdateImagePath(string splashImagePath)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // Update Splash Data
            this.SplashImagePath = splashImagePath;
            // The title is set to the full path string, so getDisplayName returns the path.
            this.SplashImageTitle = splashImagePath;

            // Load Splash Image file to Byte Array
            if (String.IsNullOrEmpty(splashImagePath))
            {
                // A null or empty path clears the image bytes rather than attempting a file read.
                this.SplashImage = null;
            }
            else
            {
                this.SplashImage = CommonUtilities.FileToByteArray(splashImagePath);
            }

            this.setStatus(ChangeStatus.Updated);
            this.MarkDirty();

            return response;
        }

        public WSBResponse UpdateImageURL(string splashImageURL)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // The static String.Equals accepts nulls on either side and compares ordinally, so
            // going from null to null or "a" to "a" changes nothing and leaves the status
            // untouched.
            if (!String.Equals(this.SplashImageURL, splashImageURL))
            {
                this.SplashImageURL = splashImageURL;

                this.setStatus(ChangeStatus.Updated);
                this.MarkDirty();
            }

            return response;
        }

        public WSBResponse UpdateSplashOption(SplashOptionsType splashOption)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.SplashOption != splashOption)
            {
                this.SplashOption = splashOption;

                this.setStatus(ChangeStatus.Updated);
                this.MarkDirty();
            }

            return response;
        }

        public WSBResponse UpdateSplashText(string splashText, bool isPrivate)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // isPrivate chooses which of the two text fields is compared and replaced; the other
            // field is never touched by the same call.
            if (isPrivate)
            {
                // String != compares values, so setting the same text again leaves the status and
                // dirty flag as they were.
                if (this.SplashPrivateText != splashText)
                {
                    this.SplashPrivateText = splashText;

                    this.setStatus(ChangeStatus.Updated);
                    this.MarkDirty();
                }
            }
            else
            {
                if (this.SplashPublicText != splashText)
                {
                    this.SplashPublicText = splashText;

                    this.setStatus(ChangeStatus.Updated);
                    this.MarkDirty();
                }
            }

            return response;
        }

        public WSBResponse UpdateSplashButtonTitle(SplashButtonType splashButtonTitle)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.SplashButtonTitle != splashButtonTitle)
            {
                this.SplashButtonTitle = splashButtonTitle;

                this.setStatus(ChangeStatus.Updated);
                this.MarkDirty();
            }

            return response;
        }

        #endregion

        #region AbstractBusinessObject methods

        protected override AbstractProxy createProxy()
        {
            // IsPrivateNoteAvailable on the proxy is worked out from the workspace each time a
            // proxy is built, not taken from the stored field. SplashImage is a byte array, so the
            // proxy holds the same array reference as this object.
            return new SplashDataProxy(Id)
            {
                Editable = this.Editable,
                IsPrivateNoteAvailable = (Workspace.IsPublicPrivateEnabled() == Response.Success),
                SplashOption = this.SplashOption,
                SplashImageTitle = this.SplashImageTitle,
                SplashImagePath = this.SplashImagePath,
                SplashImage = this.SplashImage,
                SplashImageURL = this.SplashImageURL,
                SplashButtonTitle = this.SplashButtonTitle,
                SplashPublicText = this.SplashPublicText,
                SplashPrivateText = this.SplashPrivateText
            };
        }

        /// <summary>
        /// The copy keeps the same Id and shares the SplashImage array reference. Status flags are
        /// not copied, so the clone starts with its own default aggregateStatus.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            SplashData obj = new SplashData(Workspace);
            obj.Id = this.Id;
            obj.Editable = this.Editable;
            obj.IsPrivateNoteAvailable = this.IsPrivateNoteAvailable;
            obj.SplashOption = this.SplashOption;
            obj.SplashImageTitle = this.SplashImageTitle;
            obj.SplashImagePath = this.SplashImagePath;
            obj.SplashImage = this.SplashImage;
            obj.SplashImageURL = this.SplashImageURL;
            obj.SplashButtonTitle = this.SplashButtonTitle;
            obj.SplashPublicText = this.SplashPublicText;
            obj.SplashPrivateText = this.SplashPrivateText;
            dl = false;

            return obj;
        }

        /// <summary>
        /// A null or non-SplashData argument is ignored without error. Id and status flags are not
        /// copied back, so this object keeps its own identity and change state.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            SplashData tempObj = objClone as SplashData;
            if (tempObj != null)
            {
                this.Editable = tempObj.Editable;
                this.IsPrivateNoteAvailable = tempObj.IsPrivateNoteAvailable;
                this.SplashOption = tempObj.SplashOption;
                this.SplashImageTitle = tempObj.SplashImageTitle;
                this.SplashImagePath = tempObj.SplashImagePath;
                this.SplashImage = tempObj.SplashImage;
                this.SplashImageURL = tempObj.SplashImageURL;
                this.SplashButtonTitle = tempObj.SplashButtonTitle;
                this.SplashPublicText = tempObj.SplashPublicText;
                this.SplashPrivateText = tempObj.SplashPrivateText;
            }
        }
        #endregion

        #region Override BusinessObject Methods

        public override ValueType DisplayStatus
        {
            get { return getDisplayStatus(); }
        }

        /// <summary>
        /// Only the Updated bit counts. For example, if Replaced is set without Updated, the result
        /// is NotChanged.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            if (this.hasStatus(ChangeStatus.Updated))
                return ChangeStatus.Updated;
            return ChangeStatus.NotChanged;
        }

        public override ValueType AggregateStatus
        {
            get { return this.aggregateStatus; }
            // Any ValueType assigned here is cast to ChangeStatus, so a boxed value of another
            // type throws an InvalidCastException.
            set { this.aggregateStatus = (ChangeStatus)value; }
        }

        public override void setStatus(ValueType status)
        {
            if (!this.hasStatus(status))
            {
                // The flag is ORed in only when not all of its bits are already present, so
                // repeated calls with Updated leave the value unchanged.
                this.aggregateStatus |= (ChangeStatus)status;
            }
    
            #region load dirty byte

            // Passing NotChanged while Replaced is set clears the Replaced bit with XOR.
            // NotChanged itself is still passed through the OR above first.
            if ((ChangeStatus)status == ChangeStatus.NotChanged && hasStatus(ChangeStatus.Replaced))
            {
                this.aggregateStatus ^= ChangeStatus.Replaced;

                if (this.hasStatus(ChangeStatus.Replaced))
                {
                    this.aggregateStatus ^= ChangeStatus.Replaced;
                }
            }

            #endregion
        }
        /// <summary>
        /// XOR only runs when every bit of status is set, so it clears exactly those bits and
        /// cannot turn on a bit that was off.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (this.hasStatus(status))
            {
                this.aggregateStatus ^= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when all bits of status are present. For example, with aggregateStatus =
        /// Updated|Replaced, asking for Updated returns true.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }

        public override string getDisplayName()
        {
            return SplashImageTitle;
        }
        #endregion

        #region Action Hanadling Region

        /// <summary>
        /// Calls base.addHandlers first, then maps each of the five splash action types to its
        /// handler.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(SplashDataActionUpdateImagePath), handleUpdateImagePath);
            addHandler(typeof(SplashDataActionUpdateImageURL), handleUpdateImageURL);
            addHandler(typeof(SplashDataActionUpdateSplashOption), handleUpdateSplashOption);
            addHandler(typeof(SplashDataActionUpdateSplashText), handleUpdateSplashText);
            addHandler(typeof(SplashDataActionUpdateSplashButtonTitle), handleUpdateSplashButtonTitle);
        }

        /// <summary>
        /// Each handler casts the action to its expected type. A mismatched type returns null
        /// instead of a WSBResponse; otherwise it returns the response of the matching Update
        /// method.
        /// </summary>
        private object handleUpdateImagePath(AbstractAction baseAction)
        {
            object obj = null;
            SplashDataActionUpdateImagePath action = baseAction as SplashDataActionUpdateImagePath;
            if (action != null)
            {
                obj = this.UpdateImagePath(action.SplashImagePath);
            }
            return obj;
        }

        private object handleUpdateImageURL(AbstractAction baseAction)
        {
            object obj = null;
            SplashDataActionUpdateImageURL action = baseAction as SplashDataActionUpdateImageURL;
            if (action != null)
            {
                obj = this.UpdateImageURL(action.SplashImageURL);
            }
            return obj;
        }

        private object handleUpdateSplashOption(AbstractAction baseAction)
        {
            object obj = null;
            SplashDataActionUpdateSplashOption action = baseAction as SplashDataActionUpdateSplashOption;
            if (action != null)
            {
                obj = this.UpdateSplashOption(action.SplashOption);
            }
            return obj;
        }

        private object handleUpdateSplashText(AbstractAction baseAction)
        {
            object obj = null;
            SplashDataActionUpdateSplashText action = baseAction as SplashDataActionUpdateSplashText;
            if (action != null)
            {
                // Both the text and the private/public choice come from the same action, so one
                // action updates only one of the two text fields.
                obj = this.UpdateSplashText(action.SplashText, action.IsPrivate);
            }
            return obj;
        }

        private object handleUpdateSplashButtonTitle(AbstractAction baseAction)
        {
            object obj = null;
            SplashDataActionUpdateSplashButtonTitle action = baseAction as SplashDataActionUpdateSplashButtonTitle;
            if (action != null)
            {
                obj = this.UpdateSplashButtonTitle(action.SplashButtonTitle);
            }
            return obj;
        }

        #endregion
    }
}
