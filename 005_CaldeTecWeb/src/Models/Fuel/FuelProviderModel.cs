/*
 * Carries a fuel provider's name and audit dates for display with a fuel purchase; it has no
 * validator and no select lists.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Fuel
{
    /// <summary>
    /// Fuel provider (fuel company) shown with a fuel purchase.
    /// </summary>
    public partial class FuelProviderModel : BaseAppEntityModel
    {
        /// <summary>
        /// Labelled with the fuel purchase field key, so it reads as that purchase's provider
        /// field.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPurchase.Fields.FuelProvider")]
        public string Name { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
    }
}
