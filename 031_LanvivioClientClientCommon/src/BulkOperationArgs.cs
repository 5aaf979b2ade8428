/*
 * Event arguments that carry one Common.OperationType, set at construction and exposed through
 * ImportType.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class BulkOperationArgs : EventArgs
    {
        private Common.OperationType m_importType;

        public BulkOperationArgs(Common.OperationType type)
        {
            m_importType = type;
        }

        public Common.OperationType ImportType
        {
            get { return m_importType; }
            set { m_importType = value; }
        }

    }
}
