namespace PlatformFileSplit.ObjectImpl
{
    using System;

    /// <summary>
    /// cfType
    /// </summary>
    [Serializable]
    public class cfType
    {
        /// <summary>
        /// cfId
        /// </summary>
        public string cfId;
        
        /// <summary>
        /// cfValue
        /// </summary>
        public string cfValue;


        /// <summary>
        /// cfType
        /// </summary>
        /// <param name="parCFId">parameter CF Id</param>
        /// <param name="parCFValue">Parameter CF Value</param>
        public cfType(string parCFId, string parCFValue)
        {
            // Both values are kept exactly as passed; null is accepted for either.
            cfId = parCFId;
            cfValue = parCFValue;
        }
    }
}
