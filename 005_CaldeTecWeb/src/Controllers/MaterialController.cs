/*
 * Serves the material pages and the AJAX endpoints that fill the material, material group and
 * product group pickers. The list, create and edit actions first check the ManageMaterials
 * permission. They then either hand a model to IMaterialModelFactory for display, or validate
 * posted data, test it for duplicates and write it through IMaterialService. Each insert, update
 * or delete is logged with IUserActivityService. MaterialDataList builds a filtered, paged grid
 * query, and MaterialDelete calls it again to return the refreshed grid. The picker endpoints
 * limit materials and groups to the current user's company from IWorkContext, and
 * TransportSettings supplies the default selected ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Materials;
using Telerik.Web.Mvc;
namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// All collaborators arrive through the constructor and are kept in read-only fields, so the
    /// controller keeps no state of its own between requests.
    /// </summary>
    public class MaterialController : BaseSystemController
    {
        #region Fields
        private readonly IMaterialService _materialService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        /// <summary>
        /// Supplies the current user, whose Id is stored on new and edited records and whose
        /// CompanyId limits the picker lists and the quick-insert duplicate checks.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly IMaterialModelFactory _materialModelFactory;
        /// <summary>
        /// Read only by AllMaterials and AllMaterialGroups, to preselect a default entry when the
        /// caller passes no selectedId.
        /// </summary>
        private readonly TransportSettings _transportSettings;
        #endregion

        #region Constructors
        public MaterialController(
            IMaterialService materialService,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IUserActivityService userActivityService,
            IWorkContext workContext,
            TransportSettings transportSettings,
            IMaterialProductGroupService materialProductGroupService,
            IMaterialModelFactory materialModelFactory)
        {
            this._materialService = materialService;
            this._permissionService = permissionService;
            this._localizationService = localizationService;
            this._userActivityService = userActivityService;
            this._workContext = workContext;
            this._materialProductGroupService = materialProductGroupService;
            this._materialModelFactory = materialModelFactory;
            this._transportSettings = transportSettings;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The bare controller URL goes straight to the list page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }

            var model = new MaterialListModel();
            // The factory fills the list model, so the view gets its search options from it rather
            // than from this controller.
            _materialModelFactory.PrepareMaterialListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialDataList(GridCommand command, MaterialListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));
            }

            // The base query keeps only records that are both not deleted and active, so inactive
            // materials never reach this grid, whatever the search fields say.
            var query = _materialService.GetMaterials(x => x.IsDeleted == false && x.IsActive == true);

            if (!string.IsNullOrWhiteSpace(model.SearchMaterialDescription))
            {
                // Text search is a case-insensitive substring match on the trimmed input. For
                // example, "  ab " becomes "ab" and matches a description of "CAB-12".
                query = query.Where(x => x.MaterialDescription.ToLower().Contains(model.SearchMaterialDescription.Trim().ToLower()));
            }

            if (!string.IsNullOrWhiteSpace(model.SearchMaterialNumber))
            {
                query = query.Where(x => x.MaterialNumber.ToLower().Contains(model.SearchMaterialNumber.Trim().ToLower()));
            }

            // The company, unit and group filters apply only when a value was posted; a missing
            // value leaves that column unfiltered.
            if(model.SearchCompanyId.HasValue)
            {
                query = query.Where(x => x.CompanyId == model.SearchCompanyId);
            }

            if(model.SearchUnitOfMeasureId.HasValue)
            {
                query = query.Where(x => x.UnitOfMeasureId == model.SearchUnitOfMeasureId);
            }

            if(model.SearchMaterialGroupId.HasValue)
            {
                query = query.Where(x => x.MaterialGroupId == model.SearchMaterialGroupId);
            }

            if (model.SearchDateFrom != null)
            {
                query = query.Where(m => m.RecordAddedDate >= model.SearchDateFrom);
            }

            if(model.SearchDateTo != null)
            {
                // The upper date bound is exclusive. A date-only value such as the 10th therefore
                // excludes records added on the 10th itself, while the lower bound above is
                // inclusive.
                query = query.Where(m => m.RecordAddedDate < model.SearchDateTo);
            }

            // The grid's page number minus one is passed as the page index, so grid page 1 becomes
            // index 0.
            var allmaterials = _materialService.GetAllMaterials(query, command.Page - 1, command.PageSize);

            // Counter captured by the Select lambda below to number the rows in the order they are
            // produced.
            int _index = 0;

            var gridModel = new GridModel<MaterialModel>
            {
                Data = allmaterials.OrderBy(x => x.Id).Select(x =>
                {

                    var returnModel = x.ToModel<MaterialModel>();
                    // OrderNumber counts from 1 within the page, not across pages. Page 3 with a
                    // page size of 10 gets numbers 1 to 10 again, not 21 to 30.
                    returnModel.OrderNumber = ++_index;
                    return returnModel;
                }),
                Total = allmaterials.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult MaterialDelete(GridCommand command, int id, MaterialListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }

            // This lookup does not check IsDeleted, unlike Edit and DeleteItem.
            var material = _materialService.GetMaterialById(id);
            if (material == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Material.IdNotFound"), true);
                // Whether or not the id is found, the response is the grid data for the same
                // command and filters, so the client redraws the current page.
                return MaterialDataList(command, listModel);
            }

            // The id and description are captured before deletion so the activity log still shows
            // what was removed.
            var oldMaterial = string.Format("id = {0} - MaterialDescription = {1}", material.Id, material.MaterialDescription);

            _materialService.DeleteMaterial(material);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Material.Delete"), oldMaterial);

            SuccessNotification(_localizationService.GetResource("Web.Material.Delete.Success"), true);

            return MaterialDataList(command, listModel);

        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }

            var model = new MaterialModel();
            // The factory fills the model for the form before it is shown empty.
            _materialModelFactory.PrepareMaterialModel(model);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(MaterialModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }

            // A record counts as a duplicate only when all six fields match a material that is not
            // deleted. Description and number are compared without regard to case. A material with
            // the same number but a different group, unit, company or active flag is accepted.
            var material = _materialService.GetMaterials(a =>
                a.IsDeleted == false &&
                a.MaterialDescription.ToUpper() == model.MaterialDescription.ToUpper() &&
                a.MaterialNumber.ToUpper() == model.MaterialNumber.ToUpper() &&
                a.IsActive == model.IsActive &&
                a.MaterialGroupId == model.MaterialGroupId && a.UnitOfMeasureId == model.UnitOfMeasureId
                && a.CompanyId == model.CompanyId).FirstOrDefault();

            // A duplicate adds a model-level error under the empty key, so ModelState.IsValid
            // fails and the form is shown again with the posted values.
            if (material != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Material.Fields.Data.Exists"));
            }



            if (ModelState.IsValid)
            {
                // CompanyId and UnitOfMeasureId are copied from the model explicitly after the
                // general mapping, and the adding user is set from the work context.
                material = model.ToEntity<Material>();

                material.CompanyId = model.CompanyId;

                material.UnitOfMeasureId = model.UnitOfMeasureId;

                material.AddedByUserId = _workContext.CurrentUser.Id;

                _materialService.InsertMaterial(material);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Material.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.Material.Insert"), true);

                // continueNew chooses the next page: a fresh Create form for entering another
                // material, or the list.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }

            var material = _materialService.GetMaterialById(id);

            // A missing or soft-deleted material sends the user back to the list instead of
            // showing an error.
            if (material == null || material.IsDeleted)
            {
                return RedirectToAction("List");
            }

            // The entity is mapped to the model first, and the factory then adds what the form
            // needs.
            var model = material.ToModel<MaterialModel>();
            _materialModelFactory.PrepareMaterialModel(model);

            return View(model);
        }
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(MaterialModel model, FormCollection form, bool continueNew)
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                return AccessDeniedView();
            }


            var material = _materialService.GetMaterialById(model.Id);

            // The record is loaded again on post, so an item deleted while the form was open is
            // not updated.
            if (material == null || material.IsDeleted)
            {
                return RedirectToAction("List");
            }

            // This is the same six-field duplicate test as in Create, except that the record being
            // edited is excluded by its Id, so saving it unchanged does not count as a duplicate
            // of itself.
            var includeMaterial = _materialService.GetMaterials(a =>
                a.Id != model.Id && a.IsDeleted == false &&
                a.MaterialDescription.ToUpper() == model.MaterialDescription.ToUpper() &&
                a.MaterialNumber.ToUpper() == model.MaterialNumber.ToUpper() &&
                a.IsActive == model.IsActive &&
                a.MaterialGroupId == model.MaterialGroupId && a.UnitOfMeasureId == model.UnitOfMeasureId
                && a.CompanyId == model.CompanyId).FirstOrDefault();

            if (includeMaterial != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Material.Fields.Data.Exists"));
            }

            if (ModelState.IsValid)
            {
                // This ToEntity overload maps the posted values onto the loaded entity rather than
                // creating a new one, so fields the model does not carry keep their stored values.
                material = model.ToEntity(material);

                material.CompanyId = model.CompanyId;

                material.UnitOfMeasureId = model.UnitOfMeasureId;

                // AddedByUserId is overwritten with the user who makes this edit.
                material.AddedByUserId = _workContext.CurrentUser.Id;

                _materialService.UpdateMaterial(material);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Material.Update"), model.Id);

                SuccessNotification(_localizationService.GetResource("Web.Material.Update"), true);

                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // The JSON reply starts as failed with a no-access message, and each branch below
            // overwrites these values only when it gets further.
            var deleted = false;

            var notificationMessage = _localizationService.GetResource("web.common.no.access");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                var material = _materialService.GetMaterialById(id);

                // An id that does not exist and one that is already soft-deleted both give the
                // same IdNotFound message.
                if (material != null && !material.IsDeleted)
                {
                    try
                    {
                        var oldMaterial = string.Format("id = {0} - MaterialDescription = {1}", material.Id, material.MaterialDescription);

                        _materialService.DeleteMaterial(material);


                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Material.Delete"), oldMaterial);

                        deleted = true;
                        // An empty title signals success to the caller together with result =
                        // true.
                        notificationMessage = "";
                    }
                    catch (Exception x)
                    {
                        deleted = false;
                        // Any exception from the delete or the logging is turned into a failed
                        // reply that carries the exception message, instead of an error page.
                        notificationMessage = x.Message;
                    }
                }
                else
                {
                    notificationMessage = _localizationService.GetResource("Web.Material.IdNotFound");
                }

            }



            return Json(new
            {
                result = deleted,
                title = notificationMessage
            });

        }

        public ActionResult AllMaterials(string label, int? selectedId, int? groupId)
        {
            // Materials are limited to the current user's company and, when groupId is given, to
            // that group. The list must support Insert for the label row below.
            var materials = _materialService.GetAllMaterials(_workContext.CurrentUser.CompanyId, groupId);
            // A default id from TransportSettings is used only when the caller sends none; an
            // explicit selectedId always wins.
            if (!selectedId.HasValue)
                selectedId = _transportSettings.DefaultMaterialId;

            if (!string.IsNullOrWhiteSpace(label))
            {
                // The optional label becomes a placeholder first entry with Id 0, such as a
                // "Select material" prompt.
                materials.Insert(0, new Material
                {
                    MaterialNumber = string.Empty,
                    MaterialDescription = label,
                    Id = 0
                });
            }

            var result = (from m in materials
                          select new
                          {
                              // Id 0 is sent as an empty string, so picking the placeholder posts
                              // no value.
                              id = m.Id > 0 ? m.Id.ToString() : string.Empty,
                              text = string.Format("{0}{1}", m.MaterialDescription, !string.IsNullOrWhiteSpace(m.MaterialNumber) ? string.Format(" ({0})", m.MaterialNumber) : string.Empty),
                              selected = m.Id == selectedId
                          }).ToList();

            // AllowGet is set so the JSON can be fetched with a GET request.
            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        public ActionResult AllMaterialGroups(string label, int? selectedId)
        {
            var materials = _materialService.GetAllMaterialGroups(_workContext.CurrentUser.CompanyId).ToList();
            if (!selectedId.HasValue)
                selectedId = _transportSettings.DefaultMaterialGroupId;

            if (!string.IsNullOrWhiteSpace(label))
            {
                materials.Insert(0, new MaterialGroup
                {
                    MaterialGroupCode = string.Empty,
                    MaterialGroupDescription = label,
                    Id = 0
                });
            }

            // This is the same shape as AllMaterials: an empty Id for the placeholder, and the
            // group code shown in brackets after the description when present.
            var selecttListitem = materials.Select(m => new SelectListItemModel()
            {
                Id = m.Id > 0 ? m.Id.ToString() : string.Empty,
                Text = string.Format("{0}{1}", m.MaterialGroupDescription, !string.IsNullOrWhiteSpace(m.MaterialGroupCode) ? string.Format(" ({0})", m.MaterialGroupCode) : string.Empty),
                Selected = m.Id == selectedId
            }).ToList();


            // Json is called here without AllowGet, so under the MVC default this action returns
            // data only to non-GET requests, unlike the other two picker actions.
            return Json(new
            {
                success = true,
                result = "OK",
                data = selecttListitem
            });
        }

        public ActionResult AllMaterialProductGroups(string label, int? selectedId)
        {
            // Product groups come from their own service with no company filter, and no default id
            // is applied, so a null selectedId leaves every item unselected.
            var materialProductGroups = _materialProductGroupService.GetAllMaterialProductGroups().ToList();

            if (!string.IsNullOrWhiteSpace(label))
            {
                materialProductGroups.Insert(0, new MaterialProductGroup()
                {
                    ProductGroupName = label,
                    Id = 0
                });
            }
            IList<SelectListItemModel> result = (from m in materialProductGroups
                                                 select new SelectListItemModel
                                                 {
                                                     Id = m.Id > 0 ? m.Id.ToString() : string.Empty,
                                                     Text = m.ProductGroupName,
                                                     Selected = m.Id == selectedId
                                                 }).ToList();
            return Json(new
            {
                success = true,
                result = "OK",
                data = result
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult InsertMaterial(MaterialModel model)
        {
            var result = false;
            // The no-access text has the missing permission name filled into it. On success, this
            // message is replaced with an empty string.
            var notificationMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageMaterials");
            var materialId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageMaterials))
            {
                Material existMaterial = null;
                if (!string.IsNullOrWhiteSpace(model.MaterialNumber))
                {
                    // The duplicate check is scoped to the user's company and the posted group.
                    // When a number is given, it first looks for the same number, ignoring case; a
                    // stored null number never matches here, because a blank posted number skips
                    // this step.
                    existMaterial = _materialService.GetAllMaterials(_workContext.CurrentUser.CompanyId, model.MaterialGroupId).FirstOrDefault(x => x.MaterialNumber != null ? x.MaterialNumber.ToLower() == model.MaterialNumber.ToLower() : x.MaterialNumber == model.MaterialNumber);
                }

                if (existMaterial == null)
                {
                    // If no number match is found, or no number was given, it looks for a
                    // case-insensitive description match in the same scope. A stored null
                    // description matches only a null posted one.
                    existMaterial = _materialService.GetAllMaterials(_workContext.CurrentUser.CompanyId, model.MaterialGroupId).FirstOrDefault(x => x.MaterialDescription != null ? x.MaterialDescription.ToLower() == model.MaterialDescription.ToLower() : x.MaterialDescription == model.MaterialDescription);
                }

                if (existMaterial == null)
                {
                    var material = model.ToEntity<Material>();

                    // CompanyId.Value requires the current user to belong to a company; for a user
                    // without one, this line throws instead of inserting.
                    material.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                    material.AddedByUserId = _workContext.CurrentUser.Id;
                    // Materials created through this quick-insert endpoint are always active,
                    // whatever the posted model says.
                    material.IsActive = true;

                    _materialService.InsertMaterial(material);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Materials.Insert"), material.MaterialDescription);

                    result = true;
                    notificationMessage = string.Empty;
                    // The new id is read from the entity after InsertMaterial and returned, so the
                    // caller can select the new entry. It stays 0 whenever nothing was inserted.
                    materialId = material.Id;

                }
                else
                {
                    // Both kinds of match, by number or by description, report the same
                    // material-number-exists message.
                    notificationMessage = _localizationService.GetResource("Web.Materials.Fields.MaterialNumber.Exists");
                }

            }

            return Json(new
            {
                result = result,
                title = notificationMessage,
                id = materialId
            });
        }
        [HttpPost]
        public ActionResult InsertMaterialGroup(MaterialGroupModel model)
        {
            var result = false;
            // The missing permission name is filled into the message, as in InsertMaterial.
            var notificationMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateMaterialGroup");
            var materialGroupId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateMaterialGroup))
            {
                MaterialGroup existMaterialGroup = null;
                if (!string.IsNullOrWhiteSpace(model.MaterialGroupCode))
                {
                    // The group code check uses the null-conditional operator, so a stored group
                    // without a code gives null, which never equals a lowercased posted code.
                    existMaterialGroup = _materialService.GetAllMaterialGroups(_workContext.CurrentUser.CompanyId)
                        .FirstOrDefault(x => x.MaterialGroupCode?.ToLower() == model.MaterialGroupCode.ToLower());
                }

                if (existMaterialGroup == null)
                {
                    // If no code match is found, or no code was given, the description is compared
                    // case-insensitively among the company's groups.
                    existMaterialGroup = _materialService.GetAllMaterialGroups(_workContext.CurrentUser.CompanyId)
                          .FirstOrDefault(x => x.MaterialGroupDescription.ToLower() == model.MaterialGroupDescription.ToLower());
                }

                if(existMaterialGroup == null)
                {
                    var materialGroup = model.ToEntity<MaterialGroup>();

                    // The company id is assigned without .Value here, so a user without a company
                    // produces a group with no company rather than an exception.
                    materialGroup.CompanyId = _workContext.CurrentUser.CompanyId;
                    materialGroup.AddedByUserId = _workContext.CurrentUser.Id;
                    materialGroup.IsActive = true;

                    _materialService.InsertMaterialGroup(materialGroup);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.MaterialGroupInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.MaterialGroups.Insert"), materialGroup.MaterialGroupCode);

                    result = true;
                    notificationMessage = string.Empty;
                    materialGroupId = materialGroup.Id;

                }
                else
                {
                    // A code match and a description match both return the same code-exists
                    // message.
                    notificationMessage = _localizationService.GetResource("Web.MaterialGroups.Fields.MaterialGroupCode.Exists");
                }

            }

            return Json(new
            {
                result = result,
                title = notificationMessage,
                id = materialGroupId
            });
        }
        #endregion

    }
}
