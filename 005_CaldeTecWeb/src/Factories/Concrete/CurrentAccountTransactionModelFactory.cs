/*
 * Fills the transaction type dropdown of a transaction list model in place. The types are read
 * from the type service and mapped to select items, with the item whose Id equals the model's
 * TypeId marked as selected. A localized choose entry with an empty value heads the list. The only
 * public method returns the same model instance it was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CurrentAccountTransactionModelFactory : ICurrentAccountTransactionModelFactory
    {
        #region Fields

        private readonly ILocalizationService _localizationService;

        private readonly ICurrentAccountTransactionTypeService _currentAccountTransactionTypeService;

        #endregion Fields

        #region Constructors

        public CurrentAccountTransactionModelFactory(ICurrentAccountTransactionTypeService currentAccountTransactionTypeService, 
            ILocalizationService localizationService)
        {
            _currentAccountTransactionTypeService = currentAccountTransactionTypeService;
            _localizationService = localizationService;
        }

        #endregion Constructors

        #region Methods

        #region Utilities

        #region Models

        #region Current Account Transaction List Models

        /// <summary>
        /// Returns the instance it was given. CurrentAccountModelFactory discards this result and
        /// relies on the in-place update.
        /// </summary>
        public CurrentAccountTransactionListModel LoadCurrentAccountTransactionListModel(CurrentAccountTransactionListModel model)
        {
            PrepareCurrentAccountTransactionListModel(model);

            return model;
        }

        #endregion Current Account Transaction List Models

        #endregion Models

        #region Current Account Transaction List Models

        private void PrepareCurrentAccountTransactionListModel(CurrentAccountTransactionListModel model)
        {
            // A null TypeId becomes 0, and because 0 <= 0 the choose entry is marked as selected.
            // Any non-positive type id has the same effect.
            model.AvailableCurrentAccountTransactionTypeList = GetCurrentAccountTransactionTypeList(model.TypeId ?? 0);
        }

        private List<CurrentAccountTransactionType> GetCurrentAccountTransactionTypeEntityList()
        {
            return _currentAccountTransactionTypeService.GetAll();
        }

        /// <summary>
        /// Type names are shown as stored, without localization, unlike status names. For example,
        /// types with Ids 1 and 3 and an argument of 3 give [Choose, 1, 3], with only 3 selected.
        /// </summary>
        private List<SelectListItem> GetCurrentAccountTransactionTypeList(int currentAccountTransactionTypeId)
        {
            List<SelectListItem> list = GetCurrentAccountTransactionTypeEntityList().Select(x =>
                new SelectListItem
                {
                    Selected = currentAccountTransactionTypeId == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }).ToList();

            // The empty string value matches the string.Empty used by the other factory's choose
            // entries, so this list also posts back no id when Choose is picked.
            list.Insert(0, new SelectListItem
            {
                Selected = currentAccountTransactionTypeId <= 0,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            return list;
        }

        #endregion Current Account Transaction List Models

        #endregion Utilities

        #endregion
    }
}
