/*
 * Maps an account record to and from XML through XmlSerializer. Each property is bound to a child
 * element by its attribute, so the XML names form the contract, not the C# names: ExchangeId reads
 * <id>, ExchangePhase reads <phase> and HostName reads <host>. The record nests a
 * WorkspaceUserCreate under <owner> and a list of ExchangeUser entries under <exchangeUsers>. The
 * [Serializable] mark serves runtime serialization only; XmlSerializer looks at the public
 * properties and their attributes.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class CourierAccount
    {
        /// <summary>
        /// Backing fields carry no logic and all start null. A null string or object is left out of
        /// the written XML rather than written as an empty element.
        /// </summary>
        private string exchangeId;
        private string exchangeName;
        private string templateId;
        private string hostName;
        private string policyId;
        private string userId;
        private string phase;
        /// <summary>
        /// Written under &lt;owner&gt; using WorkspaceUserCreate's own element names, so the owner
        /// carries the same set of fields as that type.
        /// </summary>
        private WorkspaceUserCreate owner;
        /// <summary>
        /// Held as an array, so adding a user means replacing the whole array. A null array writes
        /// no &lt;exchangeUsers&gt; wrapper at all.
        /// </summary>
        private ExchangeUser[] exchangeUsers;

        /// <summary>
        /// Gets or sets ExchangeId
        /// </summary>
        [XmlElementAttribute("id")]
        public string ExchangeId
        {
            get
            {
                return exchangeId;
            }
            set
            {
                exchangeId = value;
            }
        }

        /// <summary>
        /// Gets or sets ExchangePhase
        /// </summary>
        [XmlElementAttribute("phase")]
        public string ExchangePhase
        {
            get
            {
                return phase;
            }
            set
            {
                phase = value;
            }
        }

        /// <summary>
        /// Gets or sets ExchangeName
        /// </summary>
        [XmlElementAttribute("name")]
        public string ExchangeName
        {
            get
            {
                return exchangeName;
            }
            set
            {
                exchangeName = value;
            }
        }

        /// <summary>
        /// Gets or sets TemplateId
        /// </summary>
        [XmlElementAttribute("templateId")]
        public string TemplateId
        {
            get
            {
                return templateId;
            }
            set
            {
                templateId = value;
            }
        }

        /// <summary>
        /// Gets or sets HostName
        /// </summary>
        [XmlElementAttribute("host")]
        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }

        /// <summary>
        /// Gets or sets PolicyId
        /// </summary>
        [XmlElementAttribute("policyId")]
        public string PolicyId
        {
            get
            {
                return policyId;
            }
            set
            {
                policyId = value;
            }
        }

        /// <summary>
        /// Gets or sets UserId
        /// </summary>
        [XmlElementAttribute("userId")]
        public string UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        /// <summary>
        /// Gets or sets Owner
        /// </summary>
        [XmlElementAttribute("owner")]
        public WorkspaceUserCreate Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }

        /// <summary>
        /// Gets or sets ExchangeUsers
        /// </summary>
        [XmlArrayAttribute("exchangeUsers")]
        [XmlArrayItemAttribute("exchangeUser")]
        public ExchangeUser[] ExchangeUsers
        {
            // Each ExchangeUser appears as an <exchangeUser> child inside one <exchangeUsers>
            // wrapper. For example, a wrapper with two <exchangeUser> children reads back as an
            // array of length 2.
            get
            {
                return exchangeUsers;
            }
            set
            {
                exchangeUsers = value;
            }
        }
    }
}
