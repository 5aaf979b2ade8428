namespace Lanvivio.Platform.Arc.Security
{
    #region Imports

    using System.Xml;
    using System.Security.Cryptography.Xml;



    #endregion Imports

    /// <summary>
    /// Class for SAML Single Sign-On
    /// </summary>
    internal class SamlSignedXml : SignedXml
    {
        private string _referenceAttributeId = "";

        /// <summary>
        /// referenceAttributeId names the attribute GetIdElement matches on. It is used as given
        /// for the whole lifetime of this instance.
        /// </summary>
        public SamlSignedXml(XmlDocument document, string referenceAttributeId) : base(document)
        {
            _referenceAttributeId = referenceAttributeId;
        }
        /// <summary>
        /// Overriden to handle URI MisMatch
        /// The method returns the XmlElement with the Id attribute that matches the 
        /// specified document in the scope of the signed XML message (enveloped signature).
        /// </summary>
        /// <param name="document"></param>
        /// <param name="idValue"></param>
        /// <returns></returns>
        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            // Selects every element that carries the configured attribute, in any namespace
            // position, instead of the base class's default Id, ID and id attributes.
            XmlNodeList candidates = document.SelectNodes(string.Format("//*[@{0}]", _referenceAttributeId));
            if (candidates == null)
            {
                return null;
            }
            XmlElement match = null;
            foreach (XmlNode node in candidates)
            {
                XmlElement element = node as XmlElement;
                // A null idValue is compared as an empty string, so it matches elements whose
                // attribute is present but empty.
                if (element != null && element.GetAttribute(_referenceAttributeId) == (idValue ?? string.Empty))
                {
                    // Returning null leaves the reference unresolved, so a duplicated id cannot
                    // choose which element is checked.
                    if (match != null)
                    {
                        // The id must identify exactly one element in the document.
                        return null;
                    }
                    match = element;
                }
            }
            return match;
        }
    }
}
