/*
 * View model for a current account as shown and edited in MVC views. It holds stored fields, two
 * postal address sets and audit data. A few read-only properties are derived from other fields,
 * and it carries nested models for linked bank accounts, transaction filtering and a new bank
 * account entry. The constructor creates every nested model and dropdown list up front, so views
 * can bind to them at once. StatusId is the single input to the status color and icon getters. A
 * small row model for linked bank accounts follows the main class.
 */
using System;
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Web.Models.BankAccounts;
using CaldeTec.Web.Validators.Accounting;
using System.Web.Mvc;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Accounting
{
    /// <summary>
    /// The FluentValidation attribute links model binding to CurrentAccountValidator, so the
    /// validation rules live there rather than in attributes on these properties.
    /// </summary>
    [Validator(typeof(CurrentAccountValidator))]
    public class CurrentAccountModel : BaseAppEntityModel
    {
        #region Ctor
        
        /// <summary>
        /// Every nested model and list is created here, so a view that reads a child property or
        /// loops over a dropdown list does not hit a null reference, even when no options were
        /// added.
        /// </summary>
        public CurrentAccountModel()
        {
            this.CurrentAccountReleatedWithBankAccountListModel = new CurrentAccountReleatedWithBankAccountListModel();
            this.CurrentAccountTransactionListModel = new CurrentAccountTransactionListModel();
            NewBankAccountModel = new BankAccountModel();
            AvailableCurrentAccountStatusList = new List<SelectListItem>();
            AvailableCurrentAccountGenderList = new List<SelectListItem>();
            AvailableCurrentAccountCityList = new List<SelectListItem>();
            AvailableCurrentAccountTownList = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// StatusId holds a CurrentAccountStatusTypes value as an int and is the only input that
        /// StatusColorCode and StatusIcon read.
        /// </summary>
        public int StatusId { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Status")]
        public string StatusName { get; set; }

        /// <summary>
        /// A CREDITOR id gives the Creditor color constant and a DEPTOR id gives the Deptor
        /// constant; any other id gives null, so views must handle a missing color.
        /// </summary>
        public string StatusColorCode
        {
            get
            {
                if (StatusId == (int)CurrentAccountStatusTypes.CREDITOR)
                    return CurrentAccountStatusColorCodes.Creditor;
                if (StatusId == (int)CurrentAccountStatusTypes.DEPTOR)
                    return CurrentAccountStatusColorCodes.Deptor;

                return null;
            }
        }

        /// <summary>
        /// Uses the same mapping as StatusColorCode but returns icons, so adding a status type
        /// means changing both getters.
        /// </summary>
        public string StatusIcon
        {
            get
            {
                if (StatusId == (int)CurrentAccountStatusTypes.CREDITOR)
                    return CurrentAccountStatusIcons.Creditor;
                if (StatusId == (int)CurrentAccountStatusTypes.DEPTOR)
                    return CurrentAccountStatusIcons.Deptor;

                return null;
            }
        }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Name")]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.NationalId")]
        public string NationalId { get; set; }

        /// <summary>
        /// GenderId is nullable, so a form with no gender selected binds as null rather than 0;
        /// Gender shares its display label.
        /// </summary>
        [AppResourceDisplayName("Web.CurrentAccount.Fields.Gender")]
        public int? GenderId { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Gender")]
        public string Gender { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.IsContracted")]
        public bool IsContracted { get; set; }

        /// <summary>
        /// The address fields form two parallel sets, suffixed 1 and 2. Each set has a postal code,
        /// nullable town and city codes and their names, and both sets use the same resource
        /// labels.
        /// </summary>
        [AppResourceDisplayName("Web.CurrentAccount.Fields.FirstAddress")]
        public string Address1 { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.PostalCode")]
        public string PostalCode1 { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TownCode")]
        public int? Town1Code { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TownName")]
        public string Town1Name { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CityCode")]
        public int? City1Code { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CityName")]
        public string City1Name { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.SecondAddress")]
        public string Address2 { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.PostalCode")]
        public string PostalCode2 { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TownCode")]
        public int? Town2Code { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TownName")]
        public string Town2Name { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CityCode")]
        public int? City2Code { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.CityName")]
        public string City2Name { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Phone")]
        public string Phone { get; set; }

        /// <summary>
        /// FormattedPhone is a plain settable property, not computed from Phone, so whatever builds
        /// the model must fill it; the same holds for FormattedMobilePhone.
        /// </summary>
        public string FormattedPhone { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.MobilePhone")]
        public string MobilePhone { get; set; }

        public string FormattedMobilePhone { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.Email")]
        public string Email { get; set; }

        /// <summary>
        /// The UIHint selects a nullable date editor, but the property is a non-nullable DateTime,
        /// so an unset value is DateTime.MinValue.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.CurrentAccount.Fields.Birthdate")]
        public DateTime Birthdate { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TotalAmount")]
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Recomputed on each read using the current culture's currency format; for example, 1234.5
        /// under en-US shows as "$1,234.50".
        /// </summary>
        [AppResourceDisplayName("Web.CurrentAccount.Fields.TotalAmount")]
        public string TotalAmountFormatted { get { return string.Format("{0:C}", TotalAmount); } }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.PaymentTerm")]
        public string PaymentTerm { get; set; }

        [AppResourceDisplayName("Web.CurrentAccount.Fields.IntegrationNumber")]
        public string IntegrationNumber { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Each user id is paired with a separate full-name string under the same label, and
        /// nothing here derives the name from the id, so both must be set.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        #endregion

        #region Element Properties

        //Associated Bank Accounts
        public CurrentAccountReleatedWithBankAccountListModel CurrentAccountReleatedWithBankAccountListModel { get; set; }

        //Current Account Transaction List
        public CurrentAccountTransactionListModel CurrentAccountTransactionListModel { get; set; }

        //Bank Account
        public BankAccountModel NewBankAccountModel { get; set; }

        #endregion

        #region List Properties

        //List Properties

        public List<SelectListItem> AvailableCurrentAccountStatusList { get; set; }

        /// <summary>
        /// These lists start empty from the constructor and must be filled before a dropdown can
        /// offer any choice.
        /// </summary>
        public List<SelectListItem> AvailableCurrentAccountGenderList { get; set; }

        public List<SelectListItem> AvailableCurrentAccountCityList { get; set; }

        public List<SelectListItem> AvailableCurrentAccountTownList { get; set; }

        #endregion

    }

    #region Relation Models

    /// <summary>
    /// Row model for a bank account linked to the current account, holding only display strings:
    /// account name, owner name and IBAN.
    /// </summary>
    public class CurrentAccountReleatedWithBankAccountListModel : BaseAppModel
    {
        #region Ctor

        public CurrentAccountReleatedWithBankAccountListModel()
        {
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountName")]
        public string BankAccountName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountOwnerName")]
        public string BankAccountOwnerName { get; set; }

        [AppResourceDisplayName("Web.Banks.Accounts.Fields.BankAccountIban")]
        public string IbanNumber { get; set; }

        #endregion
    }

    #endregion
}
