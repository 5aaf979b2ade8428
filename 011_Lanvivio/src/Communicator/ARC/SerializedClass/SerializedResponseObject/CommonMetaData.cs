/*
 * Holds six flag values shared by actors, modules, properties and workflow processes.
 * XmlSerializer reads each one as raw text rather than bool, so an absent element stays null and
 * any text is accepted. Clone returns a separate instance carrying the same six values.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [Serializable()]
    public class CommonMetaData
    {
                string isRequired;

        [XmlElement("isRequired")]
        public string IsRequired
        {
            get { return this.isRequired; }
            set { this.isRequired = value; }
        }

        string isEditable;

        [XmlElement("isEditable")]
        public string IsEditable
        {
            get { return this.isEditable; }
            set { this.isEditable = value; }
        }

        string isVisible;

        [XmlElement("isVisible")]
        public string IsVisible
        {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }

        string isInheritable;

        [XmlElement("isInheritable")]
        public string IsInheritable
        {
            get { return this.isInheritable; }
            set { this.isInheritable = value; }
        }

        string isRuntimeControl;

        [XmlElement("isRuntimeControl")]
        public string IsRuntimeControl
        {
            get { return this.isRuntimeControl; }
            set { this.isRuntimeControl = value; }
        }

        string isSupportsEmpty;

        [XmlElement("isSupportsEmpty")]
        public string IsSupportsEmpty {
            get { return this.isSupportsEmpty; }
            set { this.isSupportsEmpty = value; }
        }


        /// <summary>
        /// Copies each of the six string properties into a new object. Strings are immutable, so a
        /// later change to either instance never shows in the other. Any property added to this
        /// class must also be added here, or clones will leave it null.
        /// </summary>
        public CommonMetaData Clone()
        {
            CommonMetaData commonMetaData = new CommonMetaData ()
            {
                IsEditable = this.IsEditable,
                IsRequired = this.IsRequired,
                IsVisible = this.IsVisible,
                IsInheritable = this.IsInheritable,
                IsRuntimeControl = this.IsRuntimeControl,
                IsSupportsEmpty = this.IsSupportsEmpty
            };

            return commonMetaData;
        }

    }
}
