/*
 * Holds a workspace's footer as two arrays, one of image entries and one of text entries, and
 * finds each entry by its OrderNumber rather than its array index. Each Update method finds an
 * entry by order number and changes it in place. It then adds the Updated flag and calls
 * MarkDirty. Clients reach these methods through action objects that addHandlers maps to the
 * private handler methods. clone and SetPropertiesFromClone copy both arrays entry by entry, in
 * opposite directions, and the change state is a bit-flag field read and written through
 * setStatus, removeStatus and hasStatus.
 */
using System;
using System.Collections.Generic;
using Lanvivio;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.Protocol;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Platform.ObjectImpl
{
    #region Class Comments
    /// <summary>
    /// This class is used to represent the Footer Data. When a footer data is modified through dealroom settings,
    /// a new instance of this class is created with the modified values and saved in the backend.
    /// </summary>
    #endregion
    [Serializable()]
    public class FooterData : AbstractBusinessObject, IFooterData
    {
        #region Instance variables
        /// <summary>
        /// The list of all the images to be displayed in the footer beginning in the left.
        /// </summary>
        private FooterImageData[] footerImageDatas;
        /// <summary>
        /// The list of all the texts to be displayed in the footer beginning in the left.
        /// </summary>
        private FooterTextData[] footerTextDatas;
        /// <summary>
        /// The status of an object that is not an aggregate.
        /// </summary>
        ChangeStatus aggregateStatus;


        /// <summary>
        /// Defaults to true for a new instance; createProxy passes it to the proxy, and clone and
        /// SetPropertiesFromClone carry it across.
        /// </summary>
        bool editable = true;    
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor takes the workspace instance and initializes some of the instance variables
        /// </summary>
        public FooterData(AbstractWorkspace workspace)
            : base(workspace)
        {
           
        }        

        #endregion

        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        /// <summary>
        /// Gets or sets the footer image list.
        /// </summary>
        /// <value>The footer image list.</value>
        public FooterImageData[] FooterImageDatas
        {
            get
            {
                return footerImageDatas;
            }
            set
            {
                footerImageDatas = value;
            }
        }

        /// <summary>
        /// Gets or sets the footer text list.
        /// </summary>
        /// <value>The footer text list.</value>
        public FooterTextData[] FooterTextDatas
        {
            get
            {
                return footerTextDatas;
            }
            set
            {
                footerTextDatas = value;
            }
        }

        #region FooterData Interface Members

        /// <summary>
        /// Gets the footer image data.
        /// </summary>
        /// <returns>FooterImageData[]</returns>
        public FooterImageData[] GetFooterImageData()
        {
            return FooterImageDatas;
        }

        /// <summary>
        /// Gets the footer text data.
        /// </summary>
        /// <returns>FooterTextData[]</returns>
        public FooterTextData[] GetFooterTextData()
        {
            return FooterTextDatas;
        }

        /// <summary>
        /// Updates the image in the footer of the deal room.
        /// </summary>
        /// <param name="footerImagePath">string</param>
        /// <param name="orderNumber">integer</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateImage(string footerImagePath, int orderNumber)
        {
            // The response is set to Success before any work and is not changed afterwards.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // An entry whose OrderNumber equals the argument must exist, because Array.Find yields
            // null when none matches and the assignments below then fail; if several match, only
            // the first in array order is changed.
            FooterImageData fimageData = Array.Find<FooterImageData>(FooterImageDatas, delegate(FooterImageData fImageData)
            {
                return fImageData.OrderNumber == orderNumber;
            });

            // The path is stored as both the path and the title. This method marks the object
            // Updated and dirty even when the path is the same as before, while the other Update
            // methods compare first.
            fimageData.FooterImagePath = footerImagePath;
            fimageData.FooterImageTitle = footerImagePath;
            // A null or empty path clears the image bytes; otherwise the bytes are taken from
            // CommonUtilities.FileToByteArray called with the given path.
            if (String.IsNullOrEmpty(footerImagePath))
                fimageData.FooterImage = null;
            else
            fimageData.FooterImage = CommonUtilities.FileToByteArray(footerImagePath);
            setStatus(ChangeStatus.Updated);
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Updates the image URL in the footer of the deal room.
        /// </summary>
        /// <param name="footerImageURL">string</param>
        /// <param name="orderNumber">integer</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateImageURL(string footerImageURL, int orderNumber)
        {

            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            FooterImageData fimageData = Array.Find<FooterImageData>(FooterImageDatas, delegate(FooterImageData fImageData)
             {
                 return fImageData.OrderNumber == orderNumber;
             });
            // Only a real change sets the flags. Passing the URL already stored leaves the status
            // and the dirty state untouched; string != compares values, so an equal but separate
            // string also counts as unchanged.
            if (fimageData.FooterImageURL != footerImageURL)
            {
                fimageData.FooterImageURL = footerImageURL;
                setStatus(ChangeStatus.Updated);
                MarkDirty();
            }
            return response;
        }


        /// <summary>
        /// Updates the text in the footer of the deal room.
        /// </summary>
        /// <param name="footerText">string</param>
        /// <param name="orderNumber">integer</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateText(string footerText, int orderNumber)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            FooterTextData ftextData = Array.Find<FooterTextData>(FooterTextDatas, delegate(FooterTextData fTextData)
             {
                 return fTextData.OrderNumber == orderNumber;
             });
            // Same pattern as UpdateImageURL: the status and dirty state change only when the new
            // text differs from the stored text.
            if (ftextData.FooterText != footerText)
            {
                ftextData.FooterText = footerText;
                setStatus(ChangeStatus.Updated);
                MarkDirty();
            }
            return response;
        }

        /// <summary>
        /// Updates the text URL in the footer of the deal room.
        /// </summary>
        /// <param name="footerTextURL">string</param>
        /// <param name="orderNumber">integer</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateTextURL(string footerTextURL, int orderNumber)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            FooterTextData ftextData = Array.Find<FooterTextData>(FooterTextDatas, delegate(FooterTextData fTextData)
            {
                return fTextData.OrderNumber == orderNumber;
            });
            // Compares against FooterURLText, the field that holds the entry's link text, and
            // writes it only when it differs.
            if (ftextData.FooterURLText != footerTextURL)
            {
                ftextData.FooterURLText = footerTextURL;
                setStatus(ChangeStatus.Updated);
                MarkDirty();
            }
            return response;
        }

        #endregion

        #region protected/internal methods


        /// <summary>
        /// The proxy is built from the Id and the current Editable value only; the footer arrays
        /// are not placed on it here.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new FooterDataProxy(Id) { Editable = this.Editable };
        }


    
      
        /// <summary>
        /// Makes a copy whose image and text entries are new objects filled field by field, so a
        /// later Update call on either object changes only that object's entries. DoNotMarkDirty is
        /// raised on this source object while the copy is made and lowered just before returning.
        /// Both arrays must be non-null, since foreach walks them directly. The change-status flags
        /// are not copied, so the clone starts with its default status.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            DoNotMarkDirty = true;
            FooterData clone = new FooterData(Workspace);
            clone.Id = (this.Id);
            clone.Editable = this.Editable;
            List<FooterImageData> imageDataList = new List<FooterImageData>();
            foreach (FooterImageData cur in FooterImageDatas)
            {
                FooterImageData fImageData = new FooterImageData();
                fImageData.ImageId = (cur.ImageId);
                fImageData.FooterImage = (cur.FooterImage);
                fImageData.FooterImagePath = (cur.FooterImagePath);
                fImageData.FooterImageTitle = (cur.FooterImageTitle);
                fImageData.FooterImageURL = (cur.FooterImageURL);
                fImageData.HasData = (cur.HasData);
                fImageData.OrderNumber = (cur.OrderNumber);
                imageDataList.Add(fImageData);
            }
            clone.FooterImageDatas = imageDataList.ToArray();
            List<FooterTextData> textDataList = new List<FooterTextData>();
            foreach (FooterTextData cur in FooterTextDatas)
            {
                FooterTextData ftextData = new FooterTextData();
                ftextData.TextId = (cur.TextId);
                ftextData.FooterText = (cur.FooterText);
                ftextData.FooterURLText = (cur.FooterURLText);
                ftextData.HasData = (cur.HasData);
                ftextData.OrderNumber = (cur.OrderNumber);
                textDataList.Add(ftextData);
            }
            clone.FooterTextDatas = textDataList.ToArray();
            DoNotMarkDirty = false;
            return clone;
        }

        /// <summary>
        /// This method is used to set the local value from the values being sent from the client.
        /// Be sure that the object passed in is the same as is being returned by the clone.
        /// </summary>
        /// <param name="objClone">The object from which to set from.</param>

        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Anything that is not a FooterData is ignored and leaves this object unchanged. Only
            // Editable and the two entry arrays are taken over; the Id and the change flags of
            // this object stay as they are. Entries are rebuilt as new objects, so afterwards the
            // passed clone and this object share no entry instances.
            FooterData footerDataClone = objClone as FooterData;
            if (footerDataClone != null)
            {
                this.Editable = footerDataClone.Editable;
                List<FooterTextData> textDataList = new List<FooterTextData>();
                foreach (FooterTextData cur in footerDataClone.FooterTextDatas)
                {
                    FooterTextData ftextData = new FooterTextData();
                    ftextData.TextId = (cur.TextId);
                    ftextData.FooterText = (cur.FooterText);
                    ftextData.FooterURLText = (cur.FooterURLText);
                    ftextData.HasData = (cur.HasData);
                    ftextData.OrderNumber = (cur.OrderNumber);
                    textDataList.Add(ftextData);
                }
                // The whole text array is replaced, so entries present here but missing from the
                // clone are dropped, and entry order follows the clone.
                this.FooterTextDatas = textDataList.ToArray();
                List<FooterImageData> imageDataList = new List<FooterImageData>();
                foreach (FooterImageData cur in footerDataClone.FooterImageDatas)
                {
                    FooterImageData fImageData = new FooterImageData();
                    fImageData.ImageId = (cur.ImageId);
                    fImageData.FooterImage = (cur.FooterImage);
                    fImageData.FooterImagePath = (cur.FooterImagePath);
                    fImageData.FooterImageTitle = (cur.FooterImageTitle);
                    fImageData.FooterImageURL = (cur.FooterImageURL);
                    fImageData.HasData = (cur.HasData);
                    fImageData.OrderNumber = (cur.OrderNumber);
                    imageDataList.Add(fImageData);
                }
                this.FooterImageDatas = imageDataList.ToArray();

                                                   
            }
        }
    
        /// <summary>
        /// Exposes the simplified two-value status from getDisplayStatus rather than the full flag
        /// set held in aggregateStatus.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return getDisplayStatus();
            }
        }

        /// <summary>
        /// Collapses the flags to two outcomes: Updated whenever that flag is set, whatever else is
        /// set with it, and NotChanged for every other combination.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            if (this.hasStatus(ChangeStatus.Updated))
            {
                return ChangeStatus.Updated;
            }
            else
                return ChangeStatus.NotChanged;
        }
        /// <summary>
        /// The setter overwrites every flag at once, whereas setStatus only adds flags or clears
        /// the specific ones tied to NotChanged.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                aggregateStatus = (ChangeStatus)value;
            }
        }
        /// <summary>
        /// Adds the given value with OR when its bits are not already all present. Passing
        /// NotChanged also clears Updated, and clears CONTROLLING_DIRTY_WITH_DISPLAY too, but only
        /// when Updated was set. Each XOR runs only after hasStatus has confirmed that the bits are
        /// set, so it always turns them off rather than on. Example: with Updated and
        /// CONTROLLING_DIRTY_WITH_DISPLAY both set, setStatus(NotChanged) removes both.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }

            if (status.Equals(ChangeStatus.NotChanged))
            {
                if (hasStatus(ChangeStatus.Updated))
                {
                    aggregateStatus ^= ChangeStatus.Updated;
                    if (hasStatus(ChangeStatus.CONTROLLING_DIRTY_WITH_DISPLAY))
                    {
                        aggregateStatus ^= ChangeStatus.CONTROLLING_DIRTY_WITH_DISPLAY;
                    }
                }
            }
        }
        /// <summary>
        /// Clears the given bits with XOR only when hasStatus reports all of them set; if only part
        /// of a multi-bit value is present, nothing is cleared.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }
        }
        /// <summary>
        /// True only when every bit of the given value is present in aggregateStatus, so for a
        /// combined value all of its flags must be set.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & (ChangeStatus)status) == ((ChangeStatus)status))
            {
                return true;
            }
            else
                return false;
        }
        #region Action Handling Methods
        /// <summary>
        /// The base handlers are registered first, then the six footer actions, each mapped by its
        /// action type to one of the private handlers below.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            this.addHandler(typeof(FooterDataActionUpdateImage), new ActionHandler(handleUpdateImage));
            this.addHandler(typeof(FooterDataActionUpdateImageURL), new ActionHandler(handleUpdateImageURL));
            this.addHandler(typeof(FooterDataActionUpdateText), new ActionHandler(handleUpdateText));
            this.addHandler(typeof(FooterDataActionUpdateTextURL), new ActionHandler(handleUpdateTextURL));
            this.addHandler(typeof(FooterDataActionGetFooterImageData), new ActionHandler(handleGetFooterImageData));
            this.addHandler(typeof(FooterDataActionGetFooterTextData), new ActionHandler(handleGetFooterTextData));            
        }


        /// <summary>
        /// Each handler returns null for an action of any other type. Otherwise it returns the
        /// result of the matching public method: an entry array for the two Get actions, or the
        /// WSBResponse for the four update actions.
        /// </summary>
        private object handleGetFooterImageData(AbstractAction baseAction)
        {
            object returnVal = null;
            if (baseAction is FooterDataActionGetFooterImageData)
            {
                returnVal = GetFooterImageData();
            }
            return returnVal;
        }

        private object handleGetFooterTextData(AbstractAction baseAction)
        {
            object returnVal = null;
            if (baseAction is FooterDataActionGetFooterTextData)
            {
                returnVal = GetFooterTextData();
            }
            return returnVal;
        }

        /// <summary>
        /// Hands the action's path and order number to UpdateImage, so the same lookup and status
        /// rules apply as for a direct call.
        /// </summary>
        private object handleUpdateImage(AbstractAction baseAction)
        {
            object returnVal = null;
            FooterDataActionUpdateImage action = baseAction as FooterDataActionUpdateImage;
            if (action != null)
            {
                returnVal = UpdateImage(action.FooterImagePath, action.OrderNumber);

            }
            return returnVal;
        }

        private object handleUpdateImageURL(AbstractAction baseAction)
        {
            object returnVal = null;
            FooterDataActionUpdateImageURL action = baseAction as FooterDataActionUpdateImageURL;
            if (action != null)
            {
                returnVal = UpdateImageURL(action.FooterImageURL, action.OrderNumber);

            }
            return returnVal;
        }

        private object handleUpdateText(AbstractAction baseAction)
        {
            object returnVal = null;
            FooterDataActionUpdateText action = baseAction as FooterDataActionUpdateText;
            if (action != null)
            {
                returnVal = UpdateText(action.FooterText, action.OrderNumber);

            }
            return returnVal;
        }

        private object handleUpdateTextURL(AbstractAction baseAction)
        {
            object returnVal = null;
            FooterDataActionUpdateTextURL action = baseAction as FooterDataActionUpdateTextURL;
            if (action != null)
            {
                // Passes the action's FooterTextURL and order number to UpdateTextURL.
                returnVal = UpdateTextURL(action.FooterTextURL, action.OrderNumber);
            }
            return returnVal;
        }

        #endregion
        #endregion

    }
}
