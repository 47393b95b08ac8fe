/*
 * Fills the dropdown option lists of current account view models before they are rendered,
 * changing the passed-in model in place and handing the same instance back. The detail model gets
 * status, gender, city and town lists, then passes its nested transaction list model to the
 * transaction factory and its new bank account model to the bank account factory. The list model
 * only gets the status list. Every list starts with a localized choose entry with an empty value,
 * followed by one entry per status, gender, city or town. Status names go through localization,
 * while gender, city and town names are used as stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CurrentAccountModelFactory : ICurrentAccountModelFactory
    {
        #region Fields

        private readonly ILocalizationService _localizationService;

        private readonly ICurrentAccountStatusService _currentAccountStatusService;

        private readonly ICityTownService _cityTownService;

        private readonly ICurrentAccountTransactionModelFactory _currentAccountTransactionModelFactory;

        private readonly IBankAccountModelFactory _bankAccountModelFactory;

        #endregion Fields

        #region Constructors

        public CurrentAccountModelFactory(ILocalizationService localizationService,
            ICurrentAccountStatusService currentAccountStatusService, ICityTownService cityTownService, 
            ICurrentAccountTransactionModelFactory currentAccountTransactionModelFactory, IBankAccountModelFactory bankAccountModelFactory)
        {
            _localizationService = localizationService;
            _currentAccountStatusService = currentAccountStatusService;
            _cityTownService = cityTownService;
            _currentAccountTransactionModelFactory = currentAccountTransactionModelFactory;
            _bankAccountModelFactory = bankAccountModelFactory;
        }

        #endregion Constructors

        #region Methods

        #region Utilities

        #region Models

        #region Current Account Models

        /// <summary>
        /// Fills the model in place and returns that same instance, so callers may use either the
        /// argument or the result.
        /// </summary>
        public CurrentAccountModel LoadCurrentAccountModel(CurrentAccountModel model)
        {
            PrepareCurrentAccountModel(model);

            return model;
        }

        #endregion Current Account Models

        #region Current Account List Models

        public CurrentAccountListModel LoadCurrentAccountListModel(CurrentAccountListModel model)
        {
            PrepareCurrentAccountListModel(model);

            return model;
        }

        #endregion Current Account List Models

        #endregion Models

        #region Current Account List Models

        private void PrepareCurrentAccountListModel(CurrentAccountListModel model)
        {
            // A missing search status becomes 0, which marks the leading choose entry as selected
            // because 0 <= 0.
            model.AvailableCurrentAccountStatusList = GetAvailableCurrentAccountStatusList(model.SearchStatusId ?? 0);
        }

        #endregion Current Account List Models

        #region Current Account Models

        private void PrepareCurrentAccountModel(CurrentAccountModel model)
        {
            model.AvailableCurrentAccountStatusList = GetAvailableCurrentAccountStatusList(model.StatusId);
            model.AvailableCurrentAccountGenderList = GetAvailableCurrentAccountGenderList(model.GenderId);
            model.AvailableCurrentAccountCityList = GetAvailableCurrentAccountCityList();
            model.AvailableCurrentAccountTownList = GetAvailableCurrentAccountTownList();
            // The return values of both calls are discarded, so these steps rely on the nested
            // models being filled in place.
            _currentAccountTransactionModelFactory.LoadCurrentAccountTransactionListModel(model.CurrentAccountTransactionListModel);
            _bankAccountModelFactory.PrepareBankAccountModel(model.NewBankAccountModel);
        }

        private List<CurrentAccountStatus> GetAvailableCurrentAccountStatusEntityList()
        {
            return _currentAccountStatusService.GetAll();
        }

        /// <summary>
        /// Each status item's text is a localization lookup keyed by the status Name. For example,
        /// statuses with Ids 1 and 2 and an argument of 2 give [Choose, 1, 2], with only 2
        /// selected. An argument of 0 or less marks only Choose as selected.
        /// </summary>
        private List<SelectListItem> GetAvailableCurrentAccountStatusList(int currentAccountStatusId)
        {
            List<SelectListItem> list = GetAvailableCurrentAccountStatusEntityList().Select(x =>
                new SelectListItem
                {
                    Selected = currentAccountStatusId == x.Id, 
                    Text = _localizationService.GetResource(x.Name),
                    Value = x.Id.ToString()
                }).ToList();
            
            // Goes at index 0 with an empty value, so submitting the form with it chosen posts
            // back no status id.
            list.Insert(0, new SelectListItem
            {
                Selected = currentAccountStatusId <= 0,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            return list;
        }

        /// <summary>
        /// Selection compares against a nullable id, so a null genderId matches no gender and marks
        /// Choose as selected through !HasValue. Unlike the status list, a genderId of 0 does not
        /// select Choose. It only selects a gender whose Id is 0, if there is one.
        /// </summary>
        private List<SelectListItem> GetAvailableCurrentAccountGenderList(int? genderId)
        {
            List<SelectListItem> list = CurrentAccountGenderType.ALL.Select(x =>
                new SelectListItem
                {
                    Text = x.Name, 
                    Value = x.Id.ToString(),
                    Selected = x.Id == genderId
                }).ToList();

            list.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty,
                Selected = !genderId.HasValue
            });

            return list;
        }

        /// <summary>
        /// Passing int.MaxValue as the page size requests every city in one page. No item is marked
        /// selected here, unlike the status and gender lists.
        /// </summary>
        private List<SelectListItem> GetAvailableCurrentAccountCityList()
        {
            List<City> entityList = _cityTownService.GetAllCities(pageSize: int.MaxValue).ToList();
            List<SelectListItem> list =
                entityList.Select(x => new SelectListItem {Text = x.CityName, Value = x.Id.ToString()}).ToList();

            list.Insert(0,
                new SelectListItem {Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty});

            return list;
        }

        private List<SelectListItem> GetAvailableCurrentAccountTownList()
        {
            // Loads every town in one page, without filtering by city, and marks none as selected.
            List<Town> entityList = _cityTownService.GetAllTowns(pageSize: int.MaxValue).ToList();
            List<SelectListItem> list =
                entityList.Select(x => new SelectListItem { Text = x.TownName, Value = x.Id.ToString() }).ToList();

            list.Insert(0,
                new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty });

            return list;
        }

        #endregion Current Account Models

        #endregion Utilities

        #endregion
    }
}
