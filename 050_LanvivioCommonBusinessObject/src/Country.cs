using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class to hold the country details 
    /// </summary>

    [Serializable]
    public class Country
    {
        /// <summary>
        /// Id defaults to 0; code and name start as empty strings, not null.
        /// </summary>
        long countryId;
        string countryCode = string.Empty;
        string countryName = string.Empty;

        public Country() { }

        /// <summary>
        /// Parameter order is code, id, name, which differs from the field order.
        /// </summary>
        public Country(string countryCode, long countryId, string countryName)
        {
            this.countryCode = countryCode;
            this.countryId = countryId;
            this.countryName = countryName;
        }

        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }

        public long CountryId
        {
            get { return countryId; }
            set { countryId = value; }
        }

        public string CountryName
        {
            get { return countryName; }
            set { countryName = value; }
        }

        /// <summary>
        /// call .ToString() for the object
        /// return the value to be shown in Combobox control
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return countryName;
        }

      
    }
        
}
