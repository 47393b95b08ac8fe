/*
 * Holds one bank for editing or listing: its name, optional operating country, active and deleted
 * flags, audit fields and a count of its accounts. The constructor creates the operating-country
 * options empty, so a view can render the dropdown without a null check. BankValidator checks
 * posted values through FluentValidation.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.BankAccounts;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.BankAccounts
{
    [Validator(typeof(BankValidator))]
    public class BankModel : BaseAppEntityModel
    {
        public BankModel()
        {
            this.AvailableOperatingCountries = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Banks.Fields.BankName")]
        public string BankName { get; set; }
        [AppResourceDisplayName("Web.Banks.Fields.OperatingCountry")]
        public int? OperatingCountryId { get; set; }
        [AppResourceDisplayName("Web.Banks.Fields.OperatingCountry")]
        public string OperatingCountryName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime RecordUpdateDate { get; set; }
        public string RecordUpdateDateFormatted { get; set; }
        public string RecordUpdateDateRelativeFormat { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
        /// <summary>
        /// A plain settable number, not counted here; it holds whatever the code building the model
        /// assigns.
        /// </summary>
        [AppResourceDisplayName("Web.Banks.Fields.BankAccountCount")]
        public int BankAccountCount { get; set; }

        public IList<SelectListItem> AvailableOperatingCountries { get; set; }
    }
}
