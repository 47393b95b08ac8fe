/*
 * Fills membership view models with dropdown options and saves per-language package texts. Each
 * Prepare method takes a model the caller has already built, reads the current selection from that
 * model, and then replaces the model's option lists in place. Currency options come from
 * ICurrencyService, bank options from IBankAccountService, labels from ILocalizationService, and
 * defaults from CurrencySettings and TransportSettings. UpdateMembershipPackageLocales differs
 * from the rest: it writes data through ILocalizedEntityService instead of building options.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Services.Membership;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Common;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Membership;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Holds no state beyond the services and settings given to its constructor, so its methods can
    /// run repeatedly and in any order.
    /// </summary>
    public class MembershipModelFactory : IMembershipModelFactory
    {
        #region Field

        private readonly IMembershipService _membershipService;
        private readonly ICurrencyService _currencyService;
        private readonly ILocalizationService _localizationService;
        private readonly IBankAccountService _bankAccountService;
        private readonly ILocalizedEntityService _localizedEntityService;
        private readonly CurrencySettings _currencySettings;

        private readonly TransportSettings _transportSettings;
        #endregion

        #region Ctor
        /// <summary>
        /// Only stores its arguments and checks none of them for null, so a missing service first
        /// fails inside the method that uses it.
        /// </summary>
        public MembershipModelFactory(IMembershipService membershipService, 
            ICurrencyService currencyService,
            ILocalizationService localizationService,
            IBankAccountService bankAccountService,
            ILocalizedEntityService localizedEntityService,
            CurrencySettings currencySettings,
            TransportSettings transportSettings)
        {
            _membershipService = membershipService;
            _currencyService = currencyService;
            _localizationService = localizationService;
            _bankAccountService = bankAccountService;
            _localizedEntityService = localizedEntityService;
            _currencySettings = currencySettings;
            _transportSettings = transportSettings;
        }

        #endregion

        #region Methods
        public void PrepareMembershipPackageListModel(MembershipPackageListModel model)
        {
            // The false argument goes to the service unchanged, and nothing is cached here, so
            // currencies are read again on each call.
            var avaliableCurrencies = _currencyService.GetAllCurrencies(false);
            // Each currency becomes an option labelled as name plus code, so "Euro" and "EUR" give
            // "Euro (EUR)", with its id as the value. An option is selected only when its id
            // equals SearchPriceCurrencyId, so a null search id selects none of these.
            model.AvailableCurrencies = avaliableCurrencies.Select(x => new SelectListItem
            {
                Selected = model.SearchPriceCurrencyId == x.Id,
                Text = string.Format("{0} ({1})", x.Name, x.CurrencyCode),
                Value = x.Id.ToString()
            }).ToList();

            // The "All" entry is inserted at index 0 after the Select so that it stays first. Its
            // value is empty, and it is selected exactly when SearchPriceCurrencyId is null, which
            // marks it as chosen when no currency filter is set.
            model.AvailableCurrencies.Insert(0, new SelectListItem
            {
                Selected = !model.SearchPriceCurrencyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // The special-package filter is a three-way int: -1 means all, 1 means special, 0
            // means not special. A model holding 1 selects only the second item, while any other
            // value, such as 2, leaves all three unselected.
            model.AvailableIsSpecialPackage = new List<SelectListItem>() { 
                new SelectListItem 
                { 
                    Selected = model.SearchIsSpecialPackage == -1, 
                    Text = _localizationService.GetResource("Web.Common.All"), 
                    Value = "-1" 
                },                
                 new SelectListItem 
                { 
                    Selected = model.SearchIsSpecialPackage == 1, 
                    Text = _localizationService.GetResource("Web.Membership.Packages.IsSpecialPackage"), 
                    Value = "1" 
                },
                new SelectListItem 
                { 
                    Selected = model.SearchIsSpecialPackage == 0,
                    Text = _localizationService.GetResource("Web.Membership.Packages.NotSpecialPackage"), 
                    Value = "0" 
                },
            };

        }

        public void PrepareMembershipPackageModel(MembershipPackageModel model)
        {
            var avaliableCurrencies = _currencyService.GetAllCurrencies(false);
            // When no price currency is set, the primary store currency is used instead. For
            // example, with PriceCurrencyId null and PrimaryStoreCurrencyId 3, the currency with
            // id 3 is marked selected.
            model.AvailableCurrencies = avaliableCurrencies.Select(x => new SelectListItem
            {
                Selected = model.PriceCurrencyId.HasValue ? model.PriceCurrencyId.Value == x.Id : _currencySettings.PrimaryStoreCurrencyId == x.Id,
                Text = string.Format("{0} ({1})", x.Name, x.CurrencyCode),
                Value = x.Id.ToString()
            }).ToList();

            // This "Choose" entry is also flagged selected when PriceCurrencyId is null, so in
            // that case it and the primary-currency item both carry Selected.
            model.AvailableCurrencies.Insert(0, new SelectListItem
            {
                Selected = !model.PriceCurrencyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        public void PrepareUserCreditTransactionModel(UserCreditTransactionModel model)
        {
            // Builds the same currency list as PrepareMembershipPackageModel, with the same
            // primary-currency fallback and the same "Choose" entry.
            var avaliableCurrencies = _currencyService.GetAllCurrencies(false);
            model.AvailableCurrencies = avaliableCurrencies.Select(x => new SelectListItem
            {
                Selected = model.PriceCurrencyId.HasValue ? model.PriceCurrencyId.Value == x.Id : _currencySettings.PrimaryStoreCurrencyId == x.Id,
                Text = string.Format("{0} ({1})", x.Name, x.CurrencyCode),
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableCurrencies.Insert(0, new SelectListItem
            {
                Selected = !model.PriceCurrencyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        public void PrepareMembershipPackagePurchaseModel(MembershipPackagePurchaseModel model)
        {
            // The arguments are positional. This call differs from the defaultBankAccount query
            // below only in the twelfth argument, which is null here and true there.
            var availableBankAccounts = _bankAccountService.GetAllBankAccounts(null,null,null,null,null,null,null,null,null,null,null,null,true,false,0,int.MaxValue);

            // When BankAccountId is positive, the account with that id is selected; otherwise
            // every account whose IsDefault is true is selected. The label reads x.Bank.BankName,
            // so each returned account needs its Bank loaded or the projection throws.
            model.AvailableBankAccounts = availableBankAccounts.Select(x => new SelectListItem
            {
                Selected = model.BankAccountId > 0 ? model.BankAccountId == x.Id : x.IsDefault,
                Text = string.Format("{0} ({1})", x.Bank.BankName, x.BankAccountIban),
                Value = x.Id.ToString()
            }).ToList();

            // FirstOrDefault yields null when this query returns nothing, and the bank selection
            // below allows for that.
            var defaultBankAccount = _bankAccountService.GetAllBankAccounts(null, null, null, null, null, null, null, null, null, null, null, true, true, false, 0, int.MaxValue).FirstOrDefault();
            var avaliableBanks = _bankAccountService.GetAllBanks(null, null, true, false, 0, int.MaxValue);

            // Bank selection falls through three cases. A positive BankId picks that bank;
            // otherwise the bank of defaultBankAccount is picked; if there is no such account,
            // nothing is selected. For example, BankId 0 with a default account whose BankId is 7
            // selects bank 7.
            model.AvailableBanks = avaliableBanks.Select(x => new SelectListItem
            {
                Selected = model.BankId > 0 ? model.BankId == x.Id : defaultBankAccount != null ? x.Id == defaultBankAccount.BankId : false,
                Text = x.BankName,
                Value = x.Id.ToString()
            }).ToList();

            // Overwrites any InvoicePaymentDueDays the model carried with the value from
            // TransportSettings.
            model.InvoicePaymentDueDays = _transportSettings.InvoicePaymentDueDays;
        }

        /// <summary>
        /// Writes one localized package name and description for each locale in the model, keyed
        /// by that locale's language id.
        /// </summary>
        public void UpdateMembershipPackageLocales(MembershipPackage membershipPackage, MembershipPackageModel model)
        {
            // An empty Locales collection saves nothing. A LanguageId that appears twice is passed
            // to the service once for each entry, in collection order.
            foreach (var locale in model.Locales)
            {
                // The lambda only names the property to localize; the saved value comes from the
                // locale, not from the package.
                _localizedEntityService.SaveLocalizedValue(membershipPackage,
                    x => x.PackageName,
                    locale.PackageName,
                    locale.LanguageId);
                // The description is saved in its own call, so name and description are stored
                // separately for each language.
                _localizedEntityService.SaveLocalizedValue(membershipPackage,
                    x => x.PackageDescription,
                    locale.PackageDescription,
                    locale.LanguageId);
            }
        }
        #endregion
    }
}
