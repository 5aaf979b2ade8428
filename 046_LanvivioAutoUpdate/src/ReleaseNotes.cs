/*
 * Describes the XML shape of the release-notes document read by
 * UpdateCommunicator.GetReleaseNotes. A Releases list holds Release elements, each with a Version
 * and repeated Notes elements that carry a Locale attribute and repeated Note lines.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Lanvivio.AutoUpdate
{
    [Serializable]
    [XmlRoot("ReleaseNotes")]
    public class ReleaseNotes
    {
        private Release[] _Release;

        [XmlArray("Releases")]
        [XmlArrayItem("Release")]
        public Release[] Releases
        {
            get
            {
                return _Release;
            }
            set
            {
                _Release = value;
            }
        }
        
    }

    /// <summary>
    /// Notes
    /// </summary>
    [Serializable]
    public class Notes
    {
        private string[] _Note;
        private string _Locale;

	    /// <summary>
	    /// XmlElement on an array means Note elements repeat directly inside Notes, with no
	    /// wrapper; an absent list stays null.
	    /// </summary>
	    [XmlElement("Note")]      
	    public string[] Note
	    {
		    get { return _Note;}
		    set { _Note = value;}
	    }

        [XmlAttribute("Locale")]
        public string Locale
        {
            get
            {
                return _Locale;
            }
            set
            {
                _Locale = value;
            }
        }
    }

    /// <summary>
    /// Release
    /// </summary>
    [Serializable]
    public class Release
    {
        private string _Version;
        private Notes[] _Notes;

        [XmlElement("Version")]
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }


        /// <summary>
        /// Several Notes elements, one per locale, sit directly inside Release. AutoUpdater matches
        /// their Locale without regard to case.
        /// </summary>
        [XmlElement("Notes")]
        public Notes[] Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }
    }
}
