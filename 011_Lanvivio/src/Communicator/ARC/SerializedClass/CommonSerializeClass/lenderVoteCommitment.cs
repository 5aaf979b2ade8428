/*
 * Carries one lender's vote as lenderId and status elements, mapped from the two public fields.
 */
using System;

using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    [Serializable]
    public class lenderVoteCommitment
    {
        [XmlElementAttribute("lenderId")]
        public string lenderId;
        [XmlElementAttribute("status")]
        public string status;


        /// <summary>
        /// XmlSerializer needs this parameterless constructor; empty strings make unset values
        /// serialize as empty elements instead of being left out.
        /// </summary>
        public lenderVoteCommitment()
        {
            this.lenderId = "";
            this.status = "";
        }

        public lenderVoteCommitment(string p_lenderId, string p_status)
        {
            this.lenderId = p_lenderId;
            this.status = p_status;
        }
    }
}
