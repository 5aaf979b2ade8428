/*
 * Maps the qnaCoordinator and questionSubmitter child elements of a qnaAttributes element, as held
 * by WorkspaceUser, to two string properties. A missing child leaves its property null.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    [Serializable]
    public class QnAAttributes
    {
        private string qnaCoordinator;
        private string questionSubmitter;

        [XmlElement("qnaCoordinator")]
        public string QnaCoordinator
        {
            get
            {
                return qnaCoordinator;
            }
            set
            {
                qnaCoordinator = value;
            }
        }

        [XmlElement("questionSubmitter")]
        public string QuestionSubmitter
        {
            get
            {
                return questionSubmitter;
            }
            set
            {
                questionSubmitter = value;
            }
        }
    }
}
