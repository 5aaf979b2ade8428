/*
 * Serializable action carrying one CourierExchangeAccount through its Account property.
 */
using System;
using Lanvivio.Common.BusinessObject.Courier;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CreateCourierAccountAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Null until Account is set. The setter keeps the reference it receives, so caller and
        /// action share one account object, and it does no validation.
        /// </summary>
        private CourierExchangeAccount account = null;
        #endregion

        #region Constructors
        public CreateCourierAccountAction(ObjectId id) : base(id) { }
        #endregion

        #region Public Properties
        public CourierExchangeAccount Account
        {
            get { return account; }
            set { account = value; }
        }
        #endregion
    }
}
