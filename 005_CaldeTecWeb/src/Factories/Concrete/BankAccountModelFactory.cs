/*
 * Fills the country, city, town and bank dropdowns of the bank and bank account models from the
 * country, city-town and bank account services. Each method changes the model passed in, and ids
 * already set on the model decide which options are selected. In the bank account model the
 * options cascade: the selected country decides which cities are loaded, and the selected city
 * decides which towns are loaded. Each step reads the Selected flags that the step before it
 * produced, so the sections must run in this order. When a level has nothing usable selected, the
 * next list gets only a localized prompt.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.BankAccounts;

namespace CaldeTec.Web.Factories.Concrete
{
    public class BankAccountModelFactory : IBankAccountModelFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor to Initialize factory methods for Bank Account Model
        /// </summary>
        /// <param name="countryService">The country service.</param>
        /// <param name="cityTownService">The city town service.</param>
        /// <param name="bankAccountService"> The bankAccount service.</param>
        /// <param name="localizationService"> The localization service.</param>
        public BankAccountModelFactory(ICountryService countryService, ICityTownService cityTownService,
            IBankAccountService bankAccountService, ILocalizationService localizationService)
        {
            _countryService = countryService;
            _cityTownService = cityTownService;
            _bankAccountService = bankAccountService;
            _localizationService = localizationService;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Gets the country service
        /// </summary>
        private readonly ICountryService _countryService;

        /// <summary>
        /// Gets the city town service
        /// </summary>
        private readonly ICityTownService _cityTownService;

        /// <summary>
        /// Gets the bank account service
        /// </summary>
        private readonly IBankAccountService _bankAccountService;

        /// <summary>
        /// Gets the localization service
        /// </summary>
        private readonly ILocalizationService _localizationService;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Prepare Bank model
        /// </summary>
        /// <param name="model">Bank model</param>
        public void PrepareBankModel(BankModel model)
        {
            #region Country

            var getAllCountries = _countryService.GetAllCountries("");

            // When OperatingCountryId is null, each country's PreSelected flag decides selection,
            // so a default country can appear chosen for a new bank; otherwise only the country
            // whose Id equals OperatingCountryId is selected.
            model.AvailableOperatingCountries = getAllCountries.Select(x => new SelectListItem
            {
                Selected = !model.OperatingCountryId.HasValue ? x.PreSelected : model.OperatingCountryId == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();
            // The "Choose" header is marked selected whenever no operating country is set, even
            // while a PreSelected country is also marked.
            model.AvailableOperatingCountries.Insert(0, new SelectListItem
            {
                Selected = !model.OperatingCountryId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            #endregion Country
        }

        /// <summary>
        /// Prepare Bank Account model
        /// </summary>
        /// <param name="model">Bank Account model</param>
        public void PrepareBankAccountModel(BankAccountModel model)
        {
            #region Bank

            var getAllBanks = _bankAccountService.GetAllBanks();

            model.AvailableBanks = getAllBanks.Select(x => new SelectListItem
            {
                Selected = model.BankId == x.Id,
                Text = x.BankName,
                Value = x.Id.ToString()
            }).ToList();

            // The "Choose" header is selected when BankId has no value; a BankId that matches no
            // bank leaves nothing selected.
            model.AvailableBanks.Insert(0, new SelectListItem
            {
                Selected = !model.BankId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            #endregion Bank

            #region Country

            var getBankBranchCountries = _countryService.GetAllCountries("");

            // This uses the same PreSelected fallback as the bank model, but no header is inserted
            // into this list, so the first selected entry found below is always a real country.
            model.AvailableBankBranchCountries = getBankBranchCountries.Select(x => new SelectListItem
            {
                Selected = !model.BankBranchCountryId.HasValue ? x.PreSelected : model.BankBranchCountryId == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();

            // The country that drives the city list is the first selected entry: the one matching
            // BankBranchCountryId, or, with no id, the first PreSelected country. For example, a
            // null id with country 7 PreSelected gives the cities of country 7; a null id with
            // nothing PreSelected gives null and the prompt branch.
            var defaultBankBranchCountryItem = model.AvailableBankBranchCountries.FirstOrDefault(x => x.Selected);
            if (defaultBankBranchCountryItem != null && !string.IsNullOrWhiteSpace(defaultBankBranchCountryItem.Value))
            {
                // The Value string was written by Id.ToString(), so Convert.ToInt32 turns it back
                // into the country id for the city query. A city is selected only when
                // BankBranchCityId equals its Id.
                var getBankBranchCities =
                _cityTownService.GetAllCities(Convert.ToInt32(defaultBankBranchCountryItem.Value)).Select(x => new SelectListItem
                {
                    Selected = !model.BankBranchCityId.HasValue ? false : model.BankBranchCityId == x.Id,
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();

                model.AvailableBankBranchCities = getBankBranchCities;

                // The "Choose" header is selected exactly when no city id is set, which makes the
                // town step below see an empty Value.
                model.AvailableBankBranchCities.Insert(0, new SelectListItem
                {
                    Selected = !model.BankBranchCityId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                // With no country selected, the city list the model already holds gets only a
                // selected prompt to choose a country.
                model.AvailableBankBranchCities.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = ""
                });
            }

            // Town loading reads the city list just built. If BankBranchCityId = 12 and city 12 is
            // among the cities, the towns of city 12 are fetched. A null city id leaves the
            // selected header with an empty Value, and an id missing from the list leaves nothing
            // selected; both lead to the choose-city prompt.
            var defaultBankBranchCityItem = model.AvailableBankBranchCities.FirstOrDefault(x => x.Selected);
            if (defaultBankBranchCityItem != null && !string.IsNullOrWhiteSpace(defaultBankBranchCityItem.Value))
            {
                var getBankBranchTowns =
                _cityTownService.GetAllTowns(Convert.ToInt32(defaultBankBranchCityItem.Value)).Select(x => new SelectListItem
                {
                    Selected = !model.BankBranchTownId.HasValue ? false : model.BankBranchTownId == x.Id,
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();

                model.AvailableBankBranchTowns = getBankBranchTowns;

                // As with cities, the town header is selected only when BankBranchTownId has no
                // value; otherwise the town whose Id matches is the selected one.
                model.AvailableBankBranchTowns.Insert(0, new SelectListItem
                {
                    Selected = !model.BankBranchTownId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = ""
                });
            }
            else
            {
                model.AvailableBankBranchTowns.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = ""
                });
            }

            #endregion Country
        }

        #endregion Methods
    }
}
