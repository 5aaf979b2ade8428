/*
 * Holds two nullable flags, QnACoordinator and QuestionSubmitter. Null stays distinct from false,
 * so a caller can leave either flag unset.
 */
using System;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class QnAAttributes
    {
        private bool? qnACoordinator;
        private bool? questionSubmitter;

        public bool? QnACoordinator
        {
            get { return qnACoordinator; }
            set { qnACoordinator = value;}
        }

        public bool? QuestionSubmitter
        {
            get { return questionSubmitter; }
            set { questionSubmitter = value; }
        }
    }

    
   
}
