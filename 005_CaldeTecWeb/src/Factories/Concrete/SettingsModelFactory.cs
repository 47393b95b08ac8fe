/*
 * Fills the dropdown lists of a transport settings model from the unit-of-measure, material and
 * localization services. Each option's value is an entity id, and the option whose id equals the
 * model's saved default is marked selected. Material groups and materials get a localized "choose"
 * option with an empty value at the top. The materials list depends on the default material group:
 * without one, it gets only a prompt to pick a group.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Materials;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Settings;

namespace CaldeTec.Web.Factories.Concrete
{
    public class SettingsModelFactory : ISettingsModelFactory
    {
        private readonly IUnitOfMeasureService _unitOfMeasureService;
        private readonly IMaterialService _materialService;
        private readonly ILocalizationService _localizationService;

        public SettingsModelFactory(IUnitOfMeasureService unitOfMeasureService, IMaterialService materialService, ILocalizationService localizationService)
        {
            _unitOfMeasureService = unitOfMeasureService;
            _materialService = materialService;
            _localizationService = localizationService;
        }

        public void PrepareTransportSettingsModel(GeneralCommonSettingsModel.TransportSettingsModel model)
        {
            // The units list gets no placeholder, so a default id that matches no unit leaves no
            // option selected.
            var units = _unitOfMeasureService.GetAllUnitOfMeasures();
            model.AvailableUnitOfMeasures = units.Select(x => new SelectListItem
            {
                Selected = model.DefaultUnitOfMeasureId == x.Id,
                Text = x.MeasureName,
                Value = x.Id.ToString()
            }).ToList();

            var groups = _materialService.GetAllMaterialGroups(showActive: true);
            model.AvailableMaterialGroups = groups.Select(x => new SelectListItem
            {
                Selected = model.DefaultMaterialGroupId == x.Id,
                Text = string.Format("{0}{1}",
                    !string.IsNullOrWhiteSpace(x.MaterialGroupCode) ? x.MaterialGroupCode + " - " : string.Empty,
                    x.MaterialGroupDescription),
                Value = x.Id.ToString()
            }).ToList();
            // The empty-value placeholder is selected exactly when no default group is stored.
            model.AvailableMaterialGroups.Insert(0, new SelectListItem
            {
                Selected = !model.DefaultMaterialGroupId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            if (!model.DefaultMaterialGroupId.HasValue)
            {
                // The prompt is inserted into the list already on the model rather than replacing
                // it.
                model.AvailableMaterials.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Materials.Groups.Choose"),
                    Value = string.Empty
                });
            }
            else
            {
                // Only active materials of the stored default group are offered, so the choices
                // match the group selection.
                var materials =
                    _materialService.GetAllMaterials(materialGroupId: model.DefaultMaterialGroupId, showActive: true);
                model.AvailableMaterials = materials.Select(x => new SelectListItem
                {
                    Selected = model.DefaultMaterialId == x.Id,
                    Text = string.Format("{0}{1}",
                        !string.IsNullOrWhiteSpace(x.MaterialNumber) ? x.MaterialNumber + " - " : string.Empty,
                        x.MaterialDescription),
                    Value = x.Id.ToString()
                }).ToList();
                // The placeholder is selected when the group is set but no default material is.
                model.AvailableMaterials.Insert(0, new SelectListItem
                {
                    Selected = !model.DefaultMaterialId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });
            }
        }
    }
}
