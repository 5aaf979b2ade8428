/*
 * Builds caseCreationRequest, which puts the cases inside a cases wrapper with one ilCase element
 * per ILCase, in array order.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[XmlRoot("caseCreationRequest")]
	public class CaseProcessCreateRequest
	{
        private ILCase[] m_iLCases;

		[XmlArray("cases")]
		[XmlArrayItem("ilCase")]
        public ILCase[] ILCases
		{
			get { return m_iLCases; }
			set { m_iLCases = value; }
		}		
	}
}
