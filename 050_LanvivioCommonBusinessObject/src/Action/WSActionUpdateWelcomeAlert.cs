/*
 * A serializable action holding one flag, SendAlert, which starts false until a caller sets it.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WSActionUpdateWelcomeAlert : AbstractAction
    {
        private bool sendAlert;

        public WSActionUpdateWelcomeAlert(ObjectId id)
            : base(id)
        { }

        public bool SendAlert
        {
            get { return sendAlert; }
            set { sendAlert = value; }
        }
    }
}
