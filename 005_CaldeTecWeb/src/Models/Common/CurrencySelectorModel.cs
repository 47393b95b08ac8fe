/*
 * Lists the currencies a user can choose from and the Id of the current one; the constructor
 * starts the list empty so views can loop over it without a null check.
 */
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class CurrencySelectorModel : BaseAppModel
    {
        public CurrencySelectorModel()
        {
            AvailableCurrencies = new List<CurrencyModel>();
        }

        public IList<CurrencyModel> AvailableCurrencies { get; set; }

        /// <summary>
        /// Matched against CurrencyModel Ids, but nothing here checks that the Id is in the list.
        /// </summary>
        public int CurrentCurrencyId { get; set; }
    }
}
