/*
 * Holds one bank account for editing: the owning bank, branch details, account number, IBAN and
 * SWIFT code, owner name, the branch's country, city and town, flags and audit fields. Each lookup
 * is an optional id paired with a name string, and each id has an Available list the view draws
 * its options from. The constructor creates these lists empty and turns IsActive on, so a new
 * account defaults to active. BankAccountValidator checks posted values through FluentValidation.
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
    [Validator(typeof(BankAccountValidator))]
    public class BankAccountModel : BaseAppEntityModel
    {
        public BankAccountModel()
        {
            // A bool defaults to false, so without this line a new account would start inactive.
            // IsDefault and IsDeleted keep that false default.
            this.IsActive = true;
            this.AvailableBanks = new List<SelectListItem>();
            this.AvailableBankBranchCountries = new List<SelectListItem>();
            this.AvailableBankBranchCities = new List<SelectListItem>();
            this.AvailableBankBranchTowns = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.Bank")]
        public int? BankId { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.Bank")]
        public string BankName { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountName")]
        public string BankAccountName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchName")]
        public string BankBranchName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchCode")]
        public string BankBranchCode { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountNumber")]
        public string BankAccountNumber { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountIban")]
        public string BankAccountIban { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountSwiftCode")]
        public string BankAccountSwiftCode { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountOwnerName")]
        public string BankAccountOwnerName { get; set; }

        /// <summary>
        /// Country, city and town are each optional ids with their own options list below. The
        /// class itself does not check that a chosen city or town lies inside the chosen country.
        /// </summary>
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchCountry")]
        public int? BankBranchCountryId { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchCountry")]
        public string BankBranchCountryName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchCity")]
        public int? BankBranchCityId { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchCity")]
        public string BankBranchCityName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchTown")]
        public int? BankBranchTownId { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankBranchTown")]
        public string BankBranchTownName { get; set; }
        [AppResourceDisplayName("Web.Banks.Accounts.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime RecordUpdateDate { get; set; }
        /// <summary>
        /// Text forms of RecordUpdateDate. They are not derived in this class and must be set by
        /// whatever builds the model.
        /// </summary>
        public string RecordUpdateDateFormatted { get; set; }
        public string RecordUpdateDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }


        /// <summary>
        /// Option lists matching BankId and the three branch location ids, all empty after
        /// construction.
        /// </summary>
        public IList<SelectListItem> AvailableBanks { get; set; }
        public IList<SelectListItem> AvailableBankBranchCountries { get; set; }
        public IList<SelectListItem> AvailableBankBranchCities { get; set; }
        public IList<SelectListItem> AvailableBankBranchTowns { get; set; }
    }
}
