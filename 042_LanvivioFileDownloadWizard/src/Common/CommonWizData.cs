/*
 * Keeps wizard-wide state in one lazily created instance: the download job currently being worked
 * on and four events. Pages use these events to ask the wizard shell to enable Back, Next or
 * Cancel, or to move to the next step by itself. Each Raise method invokes its event only when it
 * has subscribers, so raising with no listeners does nothing. Two static helpers turn a display
 * type string into an image resource name and an enum value into its localized text.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;

namespace Lanvivio.FileDownloadWizard.Common
{
    public class CommonWizData
    {
        #region --Event for updating Status
        public event EventHandler<StatusEventArgs> EnableBack;
        public event EventHandler<StatusEventArgs> EnableNext;
        public event EventHandler<StatusEventArgs> EnableCancel;
        public event EventHandler<EventArgs> AutoProcessNextStep;

        #region --Static Methed
        /// <summary>
        /// The first call creates the instance and every later call returns that same object; there
        /// is no locking around the creation.
        /// </summary>
        public static CommonWizData GetInstance()
        {
            if (null == __wizardData)
            {
                __wizardData = new CommonWizData();
            }
            return __wizardData;
        }
        /// <summary>
        /// The private constructor leaves GetInstance as the only way to obtain an instance.
        /// </summary>
        private CommonWizData() { }
        #endregion

        public void RaiseEnableBackEvent(object sender, StatusEventArgs arg)
        {
            if (null != EnableBack)
            {
                EnableBack(sender, arg);
            }
        }

        public void RaiseEnableNextEvent(object sender, StatusEventArgs arg)
        {
            if (null != EnableNext)
            {
                EnableNext(sender, arg);
            }
        }

        public void RaiseAutoProcessNextEvent(object sender, EventArgs arg)
        {
            if (null != AutoProcessNextStep)
            {
                AutoProcessNextStep(sender, arg);
            }
        }

        /// <summary>
        /// Raises EnableCancel, not EnableNext.
        /// </summary>
        public void RaiseEnableNextCancel(object sender, StatusEventArgs arg)
        {
            if (null != EnableCancel)
            {
                EnableCancel(sender, arg);
            }
        }
        #endregion

        /// <summary>
        /// Shared between wizard pages through the single instance; it is null until something
        /// assigns it.
        /// </summary>
        private IDownloadJob m_curDownJob;    // Current downloadjob object being worked on
        public IDownloadJob CurDownloadJob    // Current download job being worked on
        {
            get { return m_curDownJob; }
            set { m_curDownJob = value; }
        }
        #region --Static methed
        private static CommonWizData __wizardData;    // Singleton Object

        /// <summary>
        /// Matching ignores case through ToLower. Null or empty input and any unlisted type give
        /// "doc". For example, "PDF Document" becomes "pdf document" and returns "doc_pdf". Some
        /// cases match extension-like strings such as ".xwd" rather than descriptive names.
        /// </summary>
        public static string GetImgResource(string dispType)
        {
            if (string.IsNullOrEmpty(dispType))
            {
                return "doc";
            }
            switch (dispType.ToLower())
            {
                // audio
                case "audio file":
                case "audio wav file":
                case "mp3 audio file":
                    return "doc_audio";
     
                // image
                case "jpeg image":
                case "gif image":
                case "mpeg image":
                case "bitmap image":
                case "xbitmap image":
                case "xpixmap image":
                case ".xwd":
                case "tiff file":
                case ".ras":
                case ".rgb":
                case ".pbm":
                case ".ppm":
                case ".ief":
                    return "doc_image";

                // txt
                case "text document":
                case "html document":
                case "csv file":
                    return "doc_txt";
                
                // video
                case "mpeg video file":
                case "mpeg3 video file":
                case "quicktime movie file":
                case "movie file":
                case "avi video file":
                    return "doc_video";
                
                //zip
                case "zip file":
                case "gtar file":
                    return "doc_zip";
     
                //excel
                case "ms excel document":
                    return "doc_excel";

                // flash
                case "swf":
                case "flv":
                    return "doc_flash";
                
                //pdf
                case "pdf document":
                    return "doc_pdf";

                //ppt
                case "ms powerpoint presentation":
                    return "doc_ppt";
                
                //proj
                case "ms project file":
                    return "doc_proj";

                //visio
                case "ms visio drawing":
                    return "doc_visio";

                //word
                case "ms word document":
                    return "doc_word";

                //xml
                case "xml document":
                    return "doc_xml";

                // place holder doc
                case "placeholder":
                    return "placeholder";

                default:
                    return "doc";
            }
        }

        /// <summary>
        /// The resource key is the enum type name, an underscore and the member name; for a value
        /// Color.Red the key is "Color_Red". An empty lookup falls back to the bare member name,
        /// and a null value returns an empty string.
        /// </summary>
        public static string GetEnumString(object value)
        {
            string getEnumValueString = string.Empty;
            if (null == value)
            {
                return getEnumValueString;
            }

            try
            {
                // Enum.GetName throws ArgumentException when the value is not an enum; it is
                // caught below and the empty string is returned. For an undefined numeric value,
                // GetName returns null, so an empty lookup can leave the result null.
                getEnumValueString = ILResources.GetString(value.GetType().Name + "_" + Enum.GetName(value.GetType(), value));
                if (string.IsNullOrEmpty(getEnumValueString))
                {
                    getEnumValueString = Enum.GetName(value.GetType(), value);
                }
            }
            catch (ArgumentException) { }

            return getEnumValueString;
        }
        #endregion
    }
}
