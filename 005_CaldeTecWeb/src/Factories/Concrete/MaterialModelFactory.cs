/*
 * Fills the dropdown choices on material view models, with one method for a single material and
 * one for the material search list. Each method reads material groups, units of measure and
 * companies from the injected services. It turns every record into a select-list item whose value
 * is the record id, marks the item that matches the id already on the model, and puts a localized
 * placeholder item with an empty value at the top. Neither method returns anything: both assign
 * fresh option lists to the model they are given, so running one again on the same model rebuilds
 * its lists.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Materials;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Services.Companies;

namespace CaldeTec.Web.Factories.Concrete
{
    public class MaterialModelFactory : IMaterialModelFactory
    {
        /// <summary>
        /// The services are kept for the factory's lifetime, and each Prepare call queries them
        /// again, so the lists reflect the data at call time.
        /// </summary>
        private readonly IMaterialService _materialService;
        private readonly IUnitOfMeasureService _unitOfMeasureService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ICompanyService _companyService;

        public MaterialModelFactory(IMaterialService materialService,
            IUnitOfMeasureService unitOfMeasureService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICompanyService companyService)
        {
            this._materialService = materialService;
            this._unitOfMeasureService = unitOfMeasureService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._companyService = companyService;
        }
        /// <summary>
        /// The Selected flags come from the model's own MaterialGroupId, UnitOfMeasureId and
        /// CompanyId, so those ids must be set before this is called for the current choice to
        /// show.
        /// </summary>
        public void PrepareMaterialModel(MaterialModel model)
        {
            var materialGroups = _materialService.GetAllMaterialGroups(showActive: true).ToList();
            // Group labels read "Description (Code)", and the code part is dropped when the code
            // is null or whitespace: description Steel with code ST gives "Steel (ST)", while a
            // blank code gives just "Steel".
            model.AvailableMaterialGroups = materialGroups.Select(x => new SelectListItem
            {
                Selected = model.MaterialGroupId == x.Id,
                Text = string.Format("{0}{1}", x.MaterialGroupDescription, !string.IsNullOrWhiteSpace(x.MaterialGroupCode) ? string.Format(" ({0})", x.MaterialGroupCode) : ""),
                Value = x.Id.ToString()
            }).ToList();
            // Inserting at index 0 lists the placeholder first, and its empty Value means choosing
            // it posts no group id; it starts selected when MaterialGroupId compares equal to
            // null.
            model.AvailableMaterialGroups.Insert(0, new SelectListItem
            {
                Selected = model.MaterialGroupId == null,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var unitOfMeasures = _unitOfMeasureService.GetAllUnitOfMeasures().ToList();
            // Units are labelled by MeasureName alone, and an id matching no unit leaves every
            // unit item unselected.
            model.AvailableUnitOfMeasures = unitOfMeasures.Select(x => new SelectListItem
            {
                Selected = model.UnitOfMeasureId == x.Id,
                Text = x.MeasureName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableUnitOfMeasures.Insert(0, new SelectListItem
            {
                Selected = model.UnitOfMeasureId == null,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Companies are mapped straight from the service result, and the single ToList
            // materializes them into a list that the Insert below can modify.
            model.AvailableCompanies = _companyService.GetAllCompanies().Select(x => new SelectListItem
            {
                Selected = model.CompanyId == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();
            // This is the same localized, empty-valued placeholder as in the other lists, placed
            // first.
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = false,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }

        /// <summary>
        /// For the search screen, selection follows the Search ids: a search id with no value
        /// selects the placeholder, and one with a value selects the record with that id.
        /// </summary>
        public void PrepareMaterialListModel(MaterialListModel model)
        {
            // Only groups that are not deleted and are active are offered, and labels put the code
            // first, so code ST with description Steel shows as "ST - Steel".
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
            // All units from the service are listed, labelled by MeasureName, with no filter
            // applied here.
            model.AvailableUnitOfMeasures = _unitOfMeasureService.GetAllUnitOfMeasures().Select(x => new SelectListItem
            {
                Selected = model.SearchUnitOfMeasureId.HasValue && model.SearchUnitOfMeasureId.Value == x.Id,
                Text = x.MeasureName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableUnitOfMeasures.Insert(0, new SelectListItem
            {
                Selected = !model.SearchUnitOfMeasureId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
            // Companies are listed in the order the service returns them, each labelled by
            // CompanyName.
            model.AvailableCompanies = _companyService.GetAllCompanies().Select(x => new SelectListItem
            {
                Selected = model.SearchCompanyId.HasValue && model.SearchCompanyId.Value == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCompanies.Insert(0, new SelectListItem
            {
                Selected = !model.SearchCompanyId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
        }
    }
}
