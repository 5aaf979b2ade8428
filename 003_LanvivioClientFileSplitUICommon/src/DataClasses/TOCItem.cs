 /*
  * Holds one table-of-contents entry: title, index number, size, update and effective dates,
  * action, change status, declaration, ID and parent ID. All of them are set through one
  * constructor and remain editable through plain properties with no change notifications. Two
  * values are derived on each read. SizeKB turns the stored size into a rounded-up kilobyte label,
  * and ImageIndex maps the type string to an image slot through GetImageID. ID and ParentID are
  * stored as given and not checked.
  */
 using System;
using Lanvivio.Client.BaseUI;
using System.IO;
using System.Globalization;
using Lanvivio.Common;
namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class TOCItem:IUIObject
    {
        private string title;
        private string indexNumber;
        private long? size;
        private DateTime? dateUpdated;
        private string type;
        private int id;
        private int parentID;
        private string action;
        private ChangeStatus? status;
        private DateTime? effectiveDate;
        private PubsDeclaration? declaration;
        /// <summary>
        /// The date parameter becomes DateUpdated, and id and parentID come last, after
        /// declaration.
        /// </summary>
        public TOCItem(string title, string indexNumber, long? size, DateTime? date, string action, ChangeStatus? status, string type, DateTime? effectiveDate, PubsDeclaration? declaration, int id, int parentID) {
            this.title = title;
            this.indexNumber = indexNumber;
            this.size = size;
            this.dateUpdated = date;
            this.type = type;
            this.id = id;
            this.parentID = parentID;
            this.action = action;
            this.status = status;
            this.effectiveDate = effectiveDate;
            this.declaration = declaration;
        }

        public ChangeStatus? Status {
            get { return this.status; }
            set { this.status = value; }
        }

        public PubsDeclaration? Declaration {
            get { return this.declaration; }
            set { this.declaration = value; }
        }

        public DateTime? EffectiveDate {
            get { return this.effectiveDate; }
            set { this.effectiveDate = value; }
        }

        public string Action
        {
            get { return this.action; }
            set { this.action = value; }
        }
        /// <summary>
        /// Computed on every read from the current Type, so assigning a new Type changes the image
        /// with no further step.
        /// </summary>
        public int ImageIndex {
            get { return GetImageID(this.type); }
        }
        public string Type {
            get { return this.type; }
            set { this.type = value; }
        }

        public int ID {
            get { return this.id; }
            set { this.id = value; }
        }

        public int ParentID {
            get { return this.parentID; }
            set { this.parentID = value; }
        }
        public string Title {
            get { return this.title; }
            set { this.title = value; }
        }
        public string IndexNumber {
            get { return this.indexNumber; }
            set { this.indexNumber = value; }
        }
        /// <summary>
        /// Treats size as bytes and rounds up to whole kilobytes. For example, 1500 gives 1500/1024
        /// ≈ 1.46, ceiling 2, so "2 KB"; 1024 gives "1 KB"; 0 gives "0 KB". A null size yields null
        /// rather than an empty string, and the number is formatted with the current culture.
        /// </summary>
        public string SizeKB {
            get {
                if (this.size.HasValue)
                    return Convert.ToString(Math.Ceiling(Convert.ToDouble(this.size, CultureInfo.CurrentCulture) / 1024), CultureInfo.CurrentCulture) + " KB";
                else
                    return null;
            }
        }
        public DateTime? DateUpdated {
            get { return this.dateUpdated; }
            set { this.dateUpdated = value; }
        }

        /// <summary>
        /// Exact, case-sensitive match on the type name; a null or unlisted name falls to default
        /// and returns 19. Several names share a slot: JPEG, GIF, TIFF and the bitmap names all
        /// return 7, and the three audio names return 6. The method uses only its argument, not
        /// this item's type.
        /// </summary>
        public int GetImageID(string ImageType)
        {
            switch (ImageType)
            {
                // Some keys are descriptive names, some are extensions with a leading dot, and
                // some are bare extensions such as "swf" and "flv", so a caller must pass exactly
                // the listed form.
                case "5x" :
                    return 0;
                case "Arc" :
                    return 1;
                case "ArcSecure":
                    return 20;
                case "ArcHTMLView":
                    return 21;
                case "ArcHTMLViewSecure":
                    return 22;
                case "Publication" :
                    return 2;
                case "Placeholder" :
                    return 3;
                case "File Folder" :
                    return 4;
                case "OpenFolder":
                    return 5;
                case "Audio File" :
                    return 6;
                case "JPEG Image" :
                    return 7;
                case "Text Document" :
                    return 8;
                case "MPEG Video File" :
                    return 9;
                case "Zip File" :
                    return 10;
                case "MS Excel Document" :
                    return 11;
                case "FLASH files" :
                    return 12;
                case "PDF Document" :
                    return 13;
                case "MS PowerPoint Presentation" :
                    return 14;
                case "Audio Wav File":
                    return 6;
                case "MP3 Audio File":
                    return 6;
                case "GIF Image":
                    return 7;
                case "MPEG Image":
                    return 7;
                case "TIFF File" :
                    return 7;
                case "HTML Document":
                    return 8;
                case "AVI Video File":
                    return 9;
                case "CSV File" :
                    return 8;
                case "XML Document":
                    return 18;
                case "BITMAP Image":
                    return 7;
                case "XBITMAP Image":
                    return 7;
                case "XPIXMAP Image":
                    return 7;
                case "MS Project File":
                    return 15;
                case "MS Visio Drawing":
                    return 16;
                case "QuickTime Movie File":
                    return 9;
                case "Movie File":
                    return 9;
                case "Gtar File":
                    return 10;
                case "swf":
                    return 12;
                case "MS Word Document":
                    return 17;
                case "flv":
                    return 12;
                case ".xwd":
                    return 7;
                case ".ras":
                    return 7;
                case ".rgb":
                    return 7;
                case ".pbm":
                    return 7;
                case ".ppm":
                    return 7;
                case ".ief":
                    return 7;
                case "MPEG3 Video File":
                    return 9;
                default:
                    return 19;
            }
        }
    }
}
