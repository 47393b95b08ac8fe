/*
 * Fills the four dropdown lists of a bonus detail model in place, one each for bonus types,
 * transport vehicle types, vehicle categories and transfer types, drawing the data from the
 * injected services. Each list marks the entry whose Id matches the id already on the model, then
 * gets a localized "choose" entry with an empty value inserted at the top. The model's selected
 * ids must be set before the load call for the matching to work.
 */
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Payments;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Payments;
using System.Linq;

namespace CaldeTec.Web.Factories.Concrete
{
    public class BonusDetailModelFactory : IBonusDetailModelFactory
    {
        private readonly IBonusTypeService _bonusTypeService;

        private readonly ITransferTypeService _transferTypeService;

        private readonly ILocalizationService _localizationService;

        private readonly ITransportVehicleTypeService _transportVehicleTypeService;

        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;

        /// <summary>
        /// The dependencies are stored exactly as passed in, with no null checks, so a missing
        /// service only fails when LoadBonusDetailModel reaches the list that uses it.
        /// </summary>
        public BonusDetailModelFactory(
            IBonusTypeService bonusTypeService,
            ITransferTypeService transferTypeService,
            ILocalizationService localizationService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            _bonusTypeService = bonusTypeService;
            _transferTypeService = transferTypeService;
            _localizationService = localizationService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }

        /// <summary>
        /// Overwrites all four list properties on every call, so calling it again after a failed
        /// post rebuilds the lists around the ids that were posted back.
        /// </summary>
        public void LoadBonusDetailModel(BonusDetailModel model)
        {
            // Leaves out soft-deleted bonus types, so a model whose BonusTypeId points at a
            // deleted type ends up with no matched entry.
            model.AvailableBonusTypeList = _bonusTypeService.Get(x => !x.IsDeleted).Select(w =>
                    new System.Web.Mvc.SelectListItem
                    {
                        Text = w.Name,
                        Value = w.Id.ToString(),
                        Selected = model.BonusTypeId == w.Id
                    }).ToList();
            // Runs after ToList because it inserts into the materialized list; index 0 puts the
            // placeholder first, and its empty Value stands for no choice.
            model.AvailableBonusTypeList.Insert(0,
                new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            // Only active vehicle types are offered; the description becomes the visible text and
            // the Id the posted value.
            model.AvailableTransportVehicleTypeList = _transportVehicleTypeService
                .GetAllTransportVehicleTypes()
                .Where(x => x.IsActive)
                .Select(w =>
                    new System.Web.Mvc.SelectListItem
                    {
                        Text = w.VehicleTypeDescription,
                        Value = w.Id.ToString(),
                        Selected = model.TransportVehicleTypeId == w.Id
                    }).ToList();
            model.AvailableTransportVehicleTypeList.Insert(0,
                new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            // Text joins code and description, so code "A" with description "Light" shows as "A
            // (Light)". The null check means a null TransportVehicleCategoryId selects no entry,
            // while an id of 5 selects only the category whose Id is 5.
            model.AvailableTransportVehicleCategoryList =
                _transportVehicleCategoryService.GetAllTranportVehicleCategories()
                .Where(x => !x.IsDeleted)
                .Select(w =>
                    new System.Web.Mvc.SelectListItem
                    {
                        Text = w.CategoryCode + " (" + w.CategoryDescription + ")",
                        Value = w.Id.ToString(),
                        Selected = model.TransportVehicleCategoryId == null ?
                        false : (model.TransportVehicleCategoryId == w.Id) ? true : false
                    })
                .ToList();
            model.AvailableTransportVehicleCategoryList.Insert(0,
                new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            // Unlike the other three lists, transfer types are taken without any deleted or active
            // filter.
            model.AvailableTransferTypes = _transferTypeService
                .GetAllTransferTypes()
                .Select(w =>
                    new System.Web.Mvc.SelectListItem
                    {
                        Text = w.TransferTypeName,
                        Value = w.Id.ToString(),
                        Selected = model.TransferTypeId == w.Id
                    }).ToList();
            model.AvailableTransferTypes.Insert(0,
                new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });
        }
    }
}
