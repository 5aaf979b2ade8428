/*
 * Carries the alert settings chosen for a workspace document: flags, subject and message text,
 * error codes and per-group custom bodies. It is a serializable bag of properties with no checks
 * or logic of its own, and callers read and write each value directly.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Common.BusinessObject.AlertText
{
    [Serializable]
    public class WorkspaceDocumentAlertWrapper
    {
        /// <summary>
        /// The three flags start false, so a new wrapper asks for no immediate alert and treats
        /// neither the subject nor the message as the default.
        /// </summary>
        private bool sendImmediateAlert = false;
        private bool isDefaultSubject = false;
        private bool isDefaultMessage = false;
        private string alertSubject;
        private string alertMessage;
        private string messageErrorCode;
        private string subjectErrorCode;
        private bool sendAlert = false;
        /// <summary>
        /// Stays null until assigned. Lookups use the equality that the IBusinessObject keys
        /// define, and serializing the wrapper needs the keys and CustomAlertBody values to be
        /// serializable too.
        /// </summary>
        private Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts;



        public bool SendImmediateAlert
        {
            get { return sendImmediateAlert; }
            set { sendImmediateAlert = value; }
        }

        public bool IsDefaultSubject
        {
            get { return isDefaultSubject; }
            set { isDefaultSubject = value; }
        }

        public bool IsDefaultMessage
        {
            get { return isDefaultMessage; }
            set { isDefaultMessage = value; }
        }

        public string AlertSubject
        {
            get { return alertSubject; }
            set { alertSubject = value; }
        }

        public string AlertMessage
        {
            get { return alertMessage; }
            set { alertMessage = value; }
        }
        public string MessageErrorCode
        {
            get { return messageErrorCode; }
            set { messageErrorCode = value; }
        }
        public string SubjectErrorCode
        {
            get { return subjectErrorCode; }
            set { subjectErrorCode = value; }
        }
        public bool SendAlert
        {
            get { return sendAlert; }
            set { sendAlert = value; }
        }
        public Dictionary<IBusinessObject,CustomAlertBody> WSGroupAlerts
        {
            get
            {
                return wsGroupAlerts;
            }
            set
            {
                wsGroupAlerts = value;
            }
        }
    }
}
