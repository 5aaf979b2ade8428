/*
 * XML-serializable request body that carries a list of action strings under an actionRequest root.
 */
using System;
using System.Xml.Serialization;
namespace Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject
{
    /// <summary>
    /// Summary description for GetWorkspaceActionRequest.
    /// </summary>
    [Serializable]
    [XmlRoot("actionRequest")]
    public class getWorkspaceActionRequest
    {
        #region private variable
        private string[] action;
        #endregion private variable end

        #region Get set Property
        /// <summary>
        /// Serializes as &lt;actions&gt;&lt;a&gt;value&lt;/a&gt;...&lt;/actions&gt;, one a element
        /// per entry; a null array leaves the actions element out.
        /// </summary>
        [XmlArray("actions")]
        [XmlArrayItem("a")]
        public string[] Action
        {
            get { return action; }
            set { action = value; }
        }
        #endregion Get set Property end

        #region Constructor
        #endregion Constructor end
    }
}
