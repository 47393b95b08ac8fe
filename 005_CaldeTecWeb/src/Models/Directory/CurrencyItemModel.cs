/*
 * Carries one currency's settings for editing: name, code, symbol, display locale, exchange rate,
 * custom formatting, publish flag, display order, creation time and two primary-currency flags.
 * Posted values are checked by CurrencyValidator, and every string property is marked AllowHtml.
 */
using System;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Directory;

namespace CaldeTec.Web.Models.Directory
{
    /// <summary>
    /// FluentValidation's attribute ties this model to CurrencyValidator for MVC model validation.
    /// </summary>
    [Validator(typeof(CurrencyValidator))]
    public class CurrencyItemModel : BaseAppEntityModel
    {
        /// <summary>
        /// AllowHtml on each string here lets MVC request validation accept markup in these fields
        /// when the form posts.
        /// </summary>
        [AllowHtml]
        [AppResourceDisplayName("Web.Currencies.Fields.Name")]
        public string Name { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Currencies.Fields.CurrencyCode")]
        public string CurrencyCode { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Currencies.Fields.CurrencySymbol")]
        public string CurrencySymbol { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Currencies.Fields.DisplayLocale")]
        public string DisplayLocale { get; set; }

        /// <summary>
        /// Decimal keeps the rate in base 10, so a value such as 0.1 is stored exactly, without
        /// binary rounding.
        /// </summary>
        [AppResourceDisplayName("Web.Currencies.Fields.Rate")]
        public decimal Rate { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Currencies.Fields.CustomFormatting")]
        public string CustomFormatting { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Published")]
        public bool Published { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// These are two separate flags, one for exchange rates and one for the store, and nothing
        /// in this model stops both being set on one item.
        /// </summary>
        [AppResourceDisplayName("Web.Currencies.Fields.IsPrimaryExchangeRateCurrency")]
        public bool IsPrimaryExchangeRateCurrency { get; set; }

        [AppResourceDisplayName("Web.Currencies.Fields.IsPrimaryStoreCurrency")]
        public bool IsPrimaryStoreCurrency { get; set; }

    }
}
