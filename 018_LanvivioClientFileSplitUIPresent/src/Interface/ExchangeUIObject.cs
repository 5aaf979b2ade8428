/*
 * Carries one exchange's name, ID, Arc flag and type, as listed in the WorkspaceList of the
 * distribution settings and search views. Name and ID have setters and can change after
 * construction, while ArcEnabled and ExchangeType are read-only and keep the values the
 * constructor was given.
 */
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    /// <summary>
    /// One exchange (workspace) offered for a distribution setting; ExchangeType names the kind of
    /// exchange ("Arc", "ArcSecure", ...) and selects its image.
    /// </summary>
    public class ExchangeUIObject : IBusinessUIObject
    {
        private string exchangeName;
        private string exchangeID;
        private bool arcEnabled;
        private string exchangeType;

        public ExchangeUIObject(string exchangeName, string exchangeID, bool arcEnabled, string exchangeType)
        {
            this.exchangeName = exchangeName;
            this.exchangeID = exchangeID;
            this.arcEnabled = arcEnabled;
            this.exchangeType = exchangeType;
        }

        public string ExchangeName
        {
            get { return exchangeName; }
            set { exchangeName = value; }
        }

        public string ExchangeID
        {
            get { return exchangeID; }
            set { exchangeID = value; }
        }

        public bool ArcEnabled
        {
            get { return arcEnabled; }
        }

        public string ExchangeType
        {
            get { return exchangeType; }
        }
    }
}
