/*
 * Fills the dropdown choices on material product group view models. The list method offers only
 * material groups, for searching, while the single-group method also offers UETDS load types and
 * units of measure. Each list maps every record from the injected services to a select-list item
 * keyed by its id, marks the item matching the id stored on the model, and gets a localized
 * placeholder with an empty value inserted at the top. Both methods change the model in place and
 * return nothing.
 */
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Materials;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Core;
using System.Linq;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using System.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.UETDS;

namespace CaldeTec.Web.Factories.Concrete
{
    public class MaterialProductGroupModelFactory : IMaterialProductGroupModelFactory
    {
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly IMaterialService _materialService;
        private readonly IUnitOfMeasureService _unitOfMeasureService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

        /// <summary>
        /// This service is the source of the UETDS load types offered on the single product group
        /// form.
        /// </summary>
        private readonly IUETDSLoadTypeService _UETDSLoadTypeService;

        public MaterialProductGroupModelFactory(IMaterialProductGroupService materialProductGroupService,
            IMaterialService materialService,
            IUnitOfMeasureService unitOfMeasureService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUETDSLoadTypeService UETDSLoadTypeService)
        {
            this._materialProductGroupService = materialProductGroupService;
            this._materialService = materialService;
            this._unitOfMeasureService = unitOfMeasureService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._UETDSLoadTypeService = UETDSLoadTypeService;
        }



        /// <summary>
        /// Selection follows the nullable SearchMaterialGroupId: when it has a value the matching
        /// group is marked, and otherwise the placeholder is.
        /// </summary>
        public void PrepareMaterialProductGroupListModel(MaterialProductGroupListModel model)
        {
            // Only groups that are not deleted and are active are offered, labelled code first, so
            // code ST with description Steel shows as "ST - Steel".
            model.AvailableMaterialGroups = _materialService.GetMaterialGroups(a => !a.IsDeleted && a.IsActive).Select(x => new SelectListItem
            {
                Selected = model.SearchMaterialGroupId.HasValue && model.SearchMaterialGroupId.Value == x.Id,
                Text = x.MaterialGroupCode + " - " + x.MaterialGroupDescription,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableMaterialGroups.Insert(0, new SelectListItem
            {
                Selected = !model.SearchMaterialGroupId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// Material groups come from GetAllMaterialGroups(showActive: true) rather than the
        /// filtered query used by the list method, and load types and units are added.
        /// </summary>
        public void PrepareMaterialProductGroupModel(MaterialProductGroupModel model)
        {
            var materialGroups = _materialService.GetAllMaterialGroups(showActive: true).ToList();
            // Labels put the description first, and the code is added in parentheses only when it
            // is not blank: "Steel (ST)", or just "Steel" for a blank code.
            model.AvailableMaterialGroups = materialGroups.Select(x => new SelectListItem
            {
                Selected = model.MaterialGroupId == x.Id,
                Text = string.Format("{0}{1}", x.MaterialGroupDescription, !string.IsNullOrWhiteSpace(x.MaterialGroupCode) ? string.Format(" ({0})", x.MaterialGroupCode) : ""),
                Value = x.Id.ToString()
            }).ToList();
            // The placeholder is placed first, and its empty Value means choosing it posts no
            // group id.
            model.AvailableMaterialGroups.Insert(0, new SelectListItem
            {
                Selected = model.MaterialGroupId != 0,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Only load types whose IsDeleted is false are offered, each labelled by LoadTypeName
            // and marked when its id equals UETDSLoadTypeId.
            var uetdsLoadTypes = _UETDSLoadTypeService.GetAllUETDSLoadTypes(a => a.IsDeleted == false).ToList();
            model.AvailableUETDSLoadTypes = uetdsLoadTypes.Select(x => new SelectListItem
            {
                Selected = model.UETDSLoadTypeId == x.Id,
                Text = x.LoadTypeName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableUETDSLoadTypes.Insert(0, new SelectListItem
            {
                Selected = model.UETDSLoadTypeId != 0,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Every unit from the service is listed by MeasureName, and the one whose id equals
            // UnitOfMeasureId is marked.
            var unitOfMeasures = _unitOfMeasureService.GetAllUnitOfMeasures().ToList();
            model.AvailableUnitOfMeasures = unitOfMeasures.Select(x => new SelectListItem
            {
                Selected = model.UnitOfMeasureId == x.Id,
                Text = x.MeasureName,
                Value = x.Id.ToString()
            }).ToList();
            // This adds the same empty-valued, localized placeholder at the head of the unit list.
            model.AvailableUnitOfMeasures.Insert(0, new SelectListItem
            {
                Selected = model.UnitOfMeasureId != 0,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }
    }
}
