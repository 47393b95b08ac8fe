/*
 * Builds the drop-down lists and audit names that the edit model for a transport order standard
 * expense needs. PrepareTransportOrderStandartExpenseModel reads destinations, vehicle types,
 * vehicle categories and expense types from injected services. It turns each set into
 * SelectListItem entries marked as selected against ids already on the model, then puts a
 * placeholder entry first in every list. When an existing expense is passed, it also looks up the
 * users who created and last updated it, so the model's ids must be set before the call.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Factories.Concrete
{
    public class TransportOrderStandartExpenseModelFactory : ITransportOrderStandartExpenseModelFactory
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly ICompanyService _companyService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly IExpenseTypeService _expenseTypeService;
        private readonly IUserService _userService;

        #endregion

        #region Ctor
        /// <summary>
        /// Only stores each injected service in its readonly field; no data is read until the
        /// prepare method runs.
        /// </summary>
        public TransportOrderStandartExpenseModelFactory(
            ILocalizationService localizationService,
            ICompanyService companyService,
            ITransportDestinationService transportDestinationService,
            IWorkContext workContext,
            ICustomerService customerService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            IExpenseTypeService expenseTypeService,
            IUserService userService)
        {
            this._workContext = workContext;
            this._transportDestinationService = transportDestinationService;
            this._companyService = companyService;
            this._localizationService = localizationService;
            this._customerService = customerService;
            this._transportVehicleTypeService = transportVehicleTypeService;
            this._transportVehicleCategoryService = transportVehicleCategoryService;
            this._expenseTypeService = expenseTypeService;
            this._userService = userService;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Replaces all five Available lists on every call, so calling it again after the model's
        /// ids change rebuilds them with new Selected flags.
        /// </summary>
        public void PrepareTransportOrderStandartExpenseModel(
           TransportOrderStandartExpenseModel model,
           TransportOrderStandartExpense transportOrderStandartExpense)
        {
            // Destinations are read once. Those flagged for loading make the loading list, the rest
            // and those flagged for unloading the unloading list, so one flagged for both is in both.
            var destinations = _transportDestinationService.GetAllTransportDestinations();
            // Each label is the optional location code with a separator, then the name, town and
            // city. For example, code "K1", name "Depot", town "Centre" and city "North" give "K1
            // - Depot (Centre / North)", while a blank or whitespace code gives "Depot (Centre /
            // North)".
            model.AvailableLoadingDestinations = destinations.Where(a => a.IsLoadingDestination).Select(x => new SelectListItem()
            {
                Selected = model.ParentTransportDestinationId == x.Id,
                Text = string.Format("{0}{1} ({2} / {3})",
                !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                    x.DestinationName, x.Town.TownName, x.City.CityName),
                Value = x.Id.ToString()
            }).ToList();

            // The "All" entry is inserted after the list is built so it sits at index 0. Its empty
            // Value sets it apart from the real entries, whose Value is a numeric id, and it is
            // marked selected when the parent destination id is 0.
            model.AvailableLoadingDestinations.Insert(0, new SelectListItem() { Selected = model.ParentTransportDestinationId == 0, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            model.AvailableUnloadingDestinations = destinations.Where(a => !a.IsLoadingDestination || a.IsUnloadingDestination).Select(x => new SelectListItem()
            {
                Selected = model.TransportDestinationId == x.Id,
                Text = string.Format("{0}{1} ({2} / {3})",
                !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? x.CustomerLocationCode + " - " : string.Empty,
                    x.DestinationName, x.Town.TownName, x.City.CityName),
                Value = x.Id.ToString()
            }).ToList();

            // Uses the same placeholder as the loading list, keyed on TransportDestinationId being
            // 0.
            model.AvailableUnloadingDestinations.Insert(0, new SelectListItem() { Selected = model.TransportDestinationId == 0, Text = _localizationService.GetResource("Web.Common.All"), Value = "" });

            model.AvailableVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().Select(d => new SelectListItem()
            {
                Text = d.VehicleTypeDescription,
                Value = d.Id.ToString(),
                Selected = model.TransportVehicleTypeId != null && model.TransportVehicleTypeId.Value == d.Id
            }).ToList();
            
            // The localized prompt is inserted at the head of the list with an empty Value, as
            // with the other lists.
            model.AvailableVehicleTypes.Insert(0, new SelectListItem() { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.TransportVehicleTypeId != null });

            model.AvailableCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => new SelectListItem()
            {
                Selected = model.TransportVehicleCategoryId == x.Id,
                Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableCategories.Insert(0, new SelectListItem() { Selected = model.TransportVehicleCategoryId != null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });

            model.AvailableExpenseTypes = _expenseTypeService.GetExpenseTypes().Select(x => new SelectListItem()
            {
                Selected = model.ExpenseTypeId == x.Id,
                Text = x.ExpenseTypeName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableExpenseTypes.Insert(0, new SelectListItem() { Selected = model.ExpenseTypeId != null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });

            // Audit names are filled only when an existing record is passed; with null, the
            // model's audit fields are left as they were.
            if (transportOrderStandartExpense != null)
            {
                // The creator id is copied to the model as stored, and the full name comes from
                // the loaded user.
                var addedByUser = _userService.GetUserById(transportOrderStandartExpense.CreatedByUser);
                model.AddedByUserId = transportOrderStandartExpense.CreatedByUser;
                model.AddedByUserFullName = addedByUser.GetFullName();

                // UpdatedByUser is nullable, so a record that was never updated skips the second
                // lookup and keeps its last-updated fields unchanged.
                if (transportOrderStandartExpense.UpdatedByUser.HasValue)
                {
                    var lastUpdatedByUser = _userService.GetUserById(transportOrderStandartExpense.UpdatedByUser.Value);
                    model.LastUpdatedByUserId = lastUpdatedByUser.Id;
                    model.LastUpdatedByUserFullName = lastUpdatedByUser.GetFullName();
                }
            }
        }
        #endregion
    }
}
