/*
 * Serves the administration screens and AJAX endpoints for transport destinations, their parent
 * links, route prices between a loading and an unloading destination, and per-city prices. Page
 * actions check a permission and let the model factory fill view models. Write actions then run
 * duplicate checks, call the destination or price service, add an activity-log entry and show a
 * success notification. Telerik grid actions turn the 1-based grid page into a 0-based index and
 * return JSON with rows and a total, and price writes end by calling the matching list action so
 * the grid gets a refreshed page. The remaining JSON actions build dropdown items in a shared
 * "code - name (town / city)" text format, and several narrow the results to the destinations the
 * current user is authorized for.
 */
using Melritor.Observer;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Companies;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Regions;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.TransportDestinations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportDestinationController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Reads and writes destinations, route prices and city prices for the actions below.
        /// </summary>
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportDestinationModelFactory _transportDestinationModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ICompanyService _companyService;
        private readonly IRegionService _regionService;
        /// <summary>
        /// Used both to look up transport orders for the waybill check and to write the page
        /// execution timing logs.
        /// </summary>
        private readonly ITransportOrderService _transportOrderService;
        /// <summary>
        /// Reads and writes the link rows that attach a destination to one or more parent
        /// destinations; removals are soft deletes prepared by AddOldParentList.
        /// </summary>
        private readonly ITransportDestinationParentService _transportDestinationParentService;
        /// <summary>
        /// Supplies transport requests, whose destination rows drive the unloading-destination
        /// filtering and the two request checks.
        /// </summary>
        private readonly ITransportRequestService _transportRequestService;
        private readonly ITransportRequestDestinationService _transportRequestDestinationService;
        /// <summary>
        /// Builds the Excel workbook returned by ExportExcelAll.
        /// </summary>
        private readonly IExportManager _exportManager;

        /// <summary>
        /// Each new route price is passed through GetProxiedEntity on this helper before it is
        /// inserted.
        /// </summary>
        private readonly GenericHelper<Core.Domain.TransportDestinations.TransportDestinationPrice> _ghTransportDestinationPrice;
        /// <summary>
        /// Same role as the field above, for new city prices.
        /// </summary>
        private readonly GenericHelper<Core.Domain.TransportDestinations.TransportDestinationCityPrice> _ghTransportDestinationCityPrice;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only stores the injected services; nothing is checked or loaded here.
        /// </summary>
        public TransportDestinationController(ITransportDestinationService transportDestinationService,
            ITransportDestinationModelFactory transportDestinationModelFactory,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICompanyService companyService,
            IRegionService regionService,
            GenericHelper<Core.Domain.TransportDestinations.TransportDestinationPrice> ghTransportDestinationPrice,
            GenericHelper<Core.Domain.TransportDestinations.TransportDestinationCityPrice> ghTransportDestinationCityPrice,
            ITransportOrderService transportOrderService,
            ITransportDestinationParentService transportDestinationParentService,
            ITransportRequestService transportRequestService,
            ITransportRequestDestinationService transportRequestDestinationService,
            IExportManager exportManager)
        {
            _transportDestinationService = transportDestinationService;
            _transportDestinationModelFactory = transportDestinationModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;

            _companyService = companyService;
            _regionService = regionService;
            _ghTransportDestinationPrice = ghTransportDestinationPrice;
            _ghTransportDestinationCityPrice = ghTransportDestinationCityPrice;

            _transportOrderService = transportOrderService;
            _transportDestinationParentService = transportDestinationParentService;
            _transportRequestService = transportRequestService;
            _transportRequestDestinationService = transportRequestDestinationService;
            _exportManager = exportManager;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Forwards to List so the index URL and the list URL show the same page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page shell; the rows arrive later from the TransportDestinationList
        /// grid call.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return AccessDeniedView();
            }

            var model = new TransportDestinationListModel();
            // The factory fills search dropdowns and defaults on the empty model before it is
            // rendered.
            this._transportDestinationModelFactory.PrepareTransportDestinationListModel(model);

            return View(model);
        }

        /// <summary>
        /// Grid data source for the list page, bound per request through Telerik custom binding.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationList(GridCommand command, TransportDestinationListModel model)
        {
            // An exception is thrown here instead of returning AccessDeniedView because the caller
            // is the grid's AJAX request, not a page load.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
                throw new UnauthorizedAccessException("ManageTransportDestinations");

            // The search fields map positionally onto the service filters, together with the
            // user's company and the ids of the user's authorized destinations. The loading and
            // unloading selectors are tri-state ints: any value of -1 or below becomes null, 1
            // becomes true and every other value false. So -1 gives null, 0 gives false and 2
            // gives false. The grid page is 1-based, so page 3 with size 20 asks the service for
            // index 2.
            var transportDestinations = _transportDestinationService.GetAllTransportDestinations(_workContext.CurrentUser.CompanyId,
                model.SearchCustomerId,
                model.SearchTransportDestinationTypeId,
                model.SearchDestinationName,
                model.SearchCountryId,
                model.SearchCityId,
                model.SearchTownId,
                null,
                model.SearchRegionIds,
                model.SearchIsLoadingDestination <= -1 ? (bool?)null : model.SearchIsLoadingDestination == 1 ? true : false,
                model.SearchIsUnloadingDestination <= -1 ? (bool?)null : model.SearchIsUnloadingDestination == 1 ? true : false,
                _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray(),
                model.SearchParentTransportDestinationIds,
                pageIndex: command.Page - 1, pageSize: command.PageSize,
                customerLocationCode: model.SearchCustomerLocationCode);

            // Total is the count reported by the service for all pages, not the size of this page,
            // so the grid can draw its pager.
            var gridModel = new GridModel<TransportDestinationModel>
            {
                Data = transportDestinations.Select(x => x.ToModel()),
                Total = transportDestinations.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Runs when the List form is posted with the exportexcel-all button; ActionName and
        /// FormValueRequired route that post to this method.
        /// </summary>
        [HttpPost, ActionName("List"), FormValueRequired("exportexcel-all")]
        public ActionResult ExportExcelAll(TransportDestinationListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
                return AccessDeniedView();

            // Applies the grid's filters, including the same tri-state mapping, but asks for page
            // 0 with int.MaxValue rows so every matching destination goes into one workbook.
            var transportDestinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId,
                customerId: model.SearchCustomerId,
                transportDestinationTypeId: model.SearchTransportDestinationTypeId,
                countryId: model.SearchCountryId,
                cityId: model.SearchCityId,
                townId: model.SearchTownId,
                regionIds: model.SearchRegionIds,
                isLoadingDestination: model.SearchIsLoadingDestination <= -1 ? (bool?)null : model.SearchIsLoadingDestination == 1 ? true : false,
                isUnloadingDestination: model.SearchIsUnloadingDestination <= -1 ? (bool?)null : model.SearchIsUnloadingDestination == 1 ? true : false,
                authorizedLoadingDestinationIds: _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray(),
                parentId: model.SearchParentTransportDestinationIds,
                pageIndex: 0, pageSize: int.MaxValue,
                customerLocationCode: model.SearchCustomerLocationCode);

            // Lookup data handed to the exporter: every region and every non-deleted loading
            // destination.
            var regions = _regionService.GetAllRegions().ToList();
            var loadingDestinations = this._transportDestinationService.GetTransportDestinations().Where(a => a.IsLoadingDestination == true && a.IsDeleted == false).ToList();
            List<Core.Domain.TransportDestinations.TransportDestinationParent> parents = null;


            // Parent links are fetched only for the exported ids; when nothing matched, parents
            // stays null and is passed to the exporter that way.
            if (transportDestinations != null && transportDestinations.Count > 0)
            {
                var ids = transportDestinations.Select(a => a.Id).Distinct().ToList();
                parents = this._transportDestinationParentService.GetTransportDestinationParentsForTransportDestenationIds(ids).ToList();
            }



            // If building the workbook throws, the user gets an error notification and a redirect
            // back to the list page, and no file is returned.
            try
            {
                var xlsx = _exportManager.ExportTransportDestinationsToXlsx(transportDestinations, regions, loadingDestinations, parents);

                // The MIME type comes from the .xlsx extension lookup; the download name is fixed.
                return File(xlsx, CaldeTec.Core.MimeTypeMap.GetMimeType(".xlsx"), "TransportDestiantions.xlsx");
            }
            catch (Exception exc)
            {
                ErrorNotification(exc, true, true);
                return RedirectToAction("List");
            }
        }

        /// <summary>
        /// Shows an empty create form; null is passed as the entity because no destination exists
        /// yet.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return AccessDeniedView();
            }

            var model = new TransportDestinationModel();
            _transportDestinationModelFactory.PrepareTransportDestinationModel(model, null);

            return View(model);
        }

        /// <summary>
        /// Handles both save buttons. ParameterBasedOnFormName sets continueNew when save-new was
        /// pressed, which picks the redirect at the end. ValidateInput(false) turns off ASP.NET
        /// request validation for this post, so fields containing markup still reach the model.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Create(TransportDestinationModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return AccessDeniedView();
            }

            // Name uniqueness is checked within the user's company and ignores case by comparing
            // lowered strings in memory, so "Depot A" clashes with "depot a". When the posted name
            // is null the comparison matches nothing and no error is added.
            if (_transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId).FirstOrDefault(x => x.DestinationName.ToLower() == model.DestinationName?.ToLower()) != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestinations.Fields.DestinationName.Exists"));
            }


            // The entity is mapped before the validity check because its customer id and location
            // code feed the next duplicate rule; it is saved only if ModelState stays valid.
            var _transportDestination = model.ToEntity();


            // Any existing destination with the same customer and customer location code blocks
            // creation with its own message; both duplicate errors can be shown together.
            var all = _transportDestinationService.GetAllTransportDestinations(customerId: _transportDestination.CustomerId, customerLocationCode: _transportDestination.CustomerLocationCode).ToList();
            if (all != null && all.Count > 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("web.same.code.address.not.opened"));
            }



            // Nothing is inserted if binding or either duplicate check added an error.
            if (ModelState.IsValid)
            {
                // Company and creator come from the signed-in user, not from the form.
                // CompanyId.Value requires the user to have a company; a null company id throws
                // here.
                _transportDestination.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                _transportDestination.AddedByUserId = _workContext.CurrentUser.Id;

                // Lazy query over the mapped entity's region ids, so it reflects the Regions
                // collection each time it is enumerated.
                var removeParent = _transportDestination.Regions.Select(x => x.Id);
                // Region sync runs only when regions were posted; an empty or missing selection
                // leaves whatever regions the mapping produced.
                if (model.RegionIds != null && model.RegionIds.Length > 0)
                {
                    // Requested region ids not yet on the entity; Except also drops duplicate ids
                    // from the request.
                    var removeAll = model.RegionIds.Except(removeParent);


                    if (removeParent != null && removeParent.Count() > 0)
                    {
                        // Ids on the entity that were not requested are removed, each resolved
                        // through the region service because Remove needs the region object.
                        // Example: entity {1,2} and request {2,3}: region 1 is removed here and
                        // region 3 is added below, leaving {2,3}.
                        var removeFiltered = removeParent.Except(model.RegionIds);
                        if (removeFiltered != null && removeFiltered.Count() > 0)
                        {
                            foreach (var r in removeFiltered)
                            {
                                var _region = _regionService.GetRegionById(r);
                                if (_region != null)
                                {
                                    _transportDestination.Regions.Remove(_region);
                                }


                            }
                        }
                    }


                    // Each new requested id is looked up and added; an id with no matching region
                    // is skipped without an error.
                    if (removeAll != null && removeAll.Count() > 0)
                    {
                        foreach (var r in removeAll)
                        {
                            var _region = _regionService.GetRegionById(r);
                            if (_region != null)
                            {
                                _transportDestination.Regions.Add(_region);
                            }
                        }
                    }

                }


                // Inserted before the parent links are built, because each link row takes the new
                // destination's Id.
                _transportDestinationService.InsertTransportDestination(_transportDestination);


                // Parent links are created only when at least one parent was selected.
                if (model.ParentTransportDestinationIds.Count > 0)
                {

                    // The destination's single parent field holds only the first selected parent,
                    // while the link rows below record every selected parent.
                    _transportDestination.ParentTransportDestinationId = model.ParentTransportDestinationIds.FirstOrDefault();

                    // Each selected parent id becomes a link row stamped with the current time and
                    // user.
                    var tparents = model.ParentTransportDestinationIds
                        .Select(x => new Core.Domain.TransportDestinations.TransportDestinationParent
                        {
                            TransportDestinationId = _transportDestination.Id,
                            ParentTransportDestinationId = x,
                            AssignedDate = DateTime.Now,
                            AssignedUserId = _workContext.CurrentUser.Id
                        }).ToList();
                    // All link rows are inserted in one call.
                    _transportDestinationParentService.InsertTransportDestinationParent(tparents);
                }

                // The activity log entry records the new destination's name.
                _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinations.Insert"), _transportDestination.DestinationName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinations.Insert"), true);
                // continueNew returns the user to a blank create form; otherwise the list is
                // shown.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On validation errors the factory refills the dropdowns on the posted model so the
            // form can be redisplayed with its messages.
            _transportDestinationModelFactory.PrepareTransportDestinationModel(model, null);

            return View(model);
        }


        /// <summary>
        /// Edit form for an existing destination; a missing or soft-deleted destination sends the
        /// user back to the list instead of showing an error.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return AccessDeniedView();
            }

            var _transportDestination = _transportDestinationService.GetTransportDestinationById(id);
            if (_transportDestination == null || _transportDestination.IsDeleted) return RedirectToAction("List");

            var model = _transportDestination.ToModel();
            _transportDestinationModelFactory.PrepareTransportDestinationModel(model, _transportDestination);

            // Parent ids are read from the non-deleted link rows after the factory ran, so they
            // override anything the mapping put into that list.
            model.ParentTransportDestinationIds = _transportDestinationParentService.Get(x => x.TransportDestinationId == id && x.IsDeleted == false).Select(w => w.ParentTransportDestinationId).ToList();

            return View(model);
        }


        /// <summary>
        /// Saves an edited destination; the posted Id is reloaded from the service and the same
        /// missing-or-deleted redirect as the GET applies.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Edit(TransportDestinationModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return AccessDeniedView();
            }

            var _transportDestination = _transportDestinationService.GetTransportDestinationById(model.Id);
            if (_transportDestination == null || _transportDestination.IsDeleted) return RedirectToAction("List");

            // Same case-insensitive company-wide name check as Create, except that the record
            // being edited is excluded, so keeping its own name passes.
            if (_transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId).FirstOrDefault(x => x.Id != model.Id && x.DestinationName.ToLower() == model.DestinationName?.ToLower()) != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestinations.Fields.DestinationName.Exists"));
            }


            if (ModelState.IsValid)
            {
                // Lazy list of the entity's current region ids, used to find which requested ids
                // are new.
                var removeParent = _transportDestination.Regions.Select(x => x.Id);

                if (model.RegionIds != null && model.RegionIds.Length > 0)
                {
                    // removeAll is not evaluated until Count below, which runs after Clear; by
                    // then removeParent is empty, so removeAll yields every distinct requested id.
                    // Example: current {1,2}, requested {2,3}: after Clear the loop adds 2 and 3,
                    // giving {2,3}. Ids that resolve to no region are skipped.
                    var removeAll = model.RegionIds.Except(removeParent);
                    _transportDestination.Regions.Clear();
                    if (removeAll != null && removeAll.Count() > 0)
                    {
                        foreach (var r in removeAll)
                        {
                            var _region = _regionService.GetRegionById(r);
                            if (_region != null)
                            {
                                _transportDestination.Regions.Add(_region);
                            }
                        }
                    }
                }


                // Copies the posted fields onto the loaded entity instead of creating a new one,
                // so the same instance, with its Id, is the one updated at the end.
                _transportDestination = model.ToEntity(_transportDestination);

                // Current non-deleted parent links; their parent ids are compared with the posted
                // ones below.
                var parentList = _transportDestinationParentService.Get(x => x.TransportDestinationId == model.Id && x.IsDeleted == false).ToList();

                var itemsForInsertList = new List<Core.Domain.TransportDestinations.TransportDestinationParent>();
                var itemsForRemoveList = new List<Core.Domain.TransportDestinations.TransportDestinationParent>();

                // No parents posted: the single parent field is cleared and every current link is
                // soft-deleted.
                if (model.ParentTransportDestinationIds.Count <= 0)
                {

                    _transportDestination.ParentTransportDestinationId = null;


                    foreach (var par in parentList)
                    {

                        // Each current link is marked removed and queued for the remove call.
                        AddOldParentList(itemsForRemoveList, par);
                    }
                }
                else
                {
                    // exceptionalIds is the symmetric difference of the stored and posted parent
                    // ids. Example: stored {5,7}, posted {7,9} gives {5,9}: 5 has a link and is
                    // soft-deleted, 9 has none and gets a new link, and 7 is left untouched.
                    var exceptionalIds = new List<int>();
                    exceptionalIds.AddRange(parentList.Select(x => x.ParentTransportDestinationId).ToList().Except(model.ParentTransportDestinationIds).ToList());
                    exceptionalIds.AddRange(model.ParentTransportDestinationIds.Except(parentList.Select(x => x.ParentTransportDestinationId)).ToList());
                    exceptionalIds = exceptionalIds.ToList().Distinct().ToList();


                    // The single parent field is reset to the first posted parent only when the
                    // set changed; if the posted ids equal the stored ones, the field keeps its
                    // value.
                    if (exceptionalIds.Count > 0)
                    {
                        _transportDestination.ParentTransportDestinationId = model.ParentTransportDestinationIds.FirstOrDefault();
                    }

                    foreach (var _exceptionalId in exceptionalIds)
                    {
                        // A match in parentList means the id was in the stored set, so it is being
                        // removed; no match means it is newly posted.
                        var _parent = parentList.FirstOrDefault(x => (x.TransportDestinationId == model.Id && x.ParentTransportDestinationId == _exceptionalId && !x.IsDeleted));
                        if (_parent != null)
                        {
                            AddOldParentList(itemsForRemoveList, _parent);
                        }
                        else
                        {
                            // New link row for an id that is only in the posted set, stamped with
                            // the current time and user.
                            itemsForInsertList.Add(new Core.Domain.TransportDestinations.TransportDestinationParent
                            {
                                TransportDestinationId = model.Id,
                                ParentTransportDestinationId = _exceptionalId,
                                AssignedDate = DateTime.Now,
                                AssignedUserId = _workContext.CurrentUser.Id
                            });
                        }
                    }
                }

                // New links are inserted before removed ones are saved; each list goes in one call
                // and is skipped when empty.
                if (itemsForInsertList.Count > 0)
                {
                    _transportDestinationParentService.InsertTransportDestinationParent(itemsForInsertList);
                }

                if (itemsForRemoveList.Count > 0)
                {
                    _transportDestinationParentService.RemoveTransportDestinationParent(itemsForRemoveList);
                }

                // The destination itself is updated last, after its parent links have been
                // written.
                _transportDestinationService.UpdateTransportDestination(_transportDestination);

                // The log entry uses the posted destination name.
                _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinations.Update"), model.DestinationName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinations.Update"), true);
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On validation errors the factory refills the model using the loaded entity, and the
            // form is shown again.
            _transportDestinationModelFactory.PrepareTransportDestinationModel(model, _transportDestination);

            return View(model);
        }




        /// <summary>
        /// AJAX delete answering with isDone and message. The message starts as the no-access text,
        /// so an unauthorized caller gets isDone false with that text.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            var isDone = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                var _transportDestination = _transportDestinationService.GetTransportDestinationById(id);

                if (_transportDestination != null && !_transportDestination.IsDeleted)
                {
                    try
                    {
                        // The name is captured before deleting so the activity log can still show
                        // it.
                        var destName = _transportDestination.DestinationName;
                        // Deletes through the service with false as the second argument; on
                        // success the message is blanked, so the client sees isDone true with an
                        // empty message.
                        _transportDestinationService.DeleteTransportDestination(_transportDestination, false);

                        isDone = true;
                        message = "";

                        _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationDelete.SystemKeyword,
                           _localizationService.GetResource("ActivityLog.TransportDestinations.Delete"), destName);
                    }
                    catch (System.Exception e)
                    {
                        // Any exception from the delete or the logging is reported back as isDone
                        // false with the exception's own text.
                        isDone = false;
                        message = e.Message;
                    }
                }
                else
                {
                    // A missing or already deleted destination gets its own not-found message.
                    message = _localizationService.GetResource("web.no.transport.destination.found");
                }
            }
            return Json(new
            {
                isDone = isDone,
                message = message
            });
        }
        #endregion Methods

        #region Transport Destination Price

        /// <summary>
        /// Route price page, guarded by the ManageTransportDestinationPrices permission passed by
        /// name as a string.
        /// </summary>
        public ActionResult Prices()
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
            {
                return AccessDeniedView();
            }

            var model = new TransportDestinationPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationPriceListModel(model);

            return View(model);
        }

        /// <summary>
        /// Grid data for route prices, filtered by optional loading and unloading destination ids.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPriceList(GridCommand command, TransportDestinationPriceListModel model)
        {
            // An unauthorized grid call gets a plain text message instead of grid JSON.
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationPrices"));

            var trdestinationPrices = _transportDestinationService.GetAllTransportDestinationPrices(model.SearchLoadingDestinationId,
                model.SearchUnloadingDestinationId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportDestinationPriceModel>
            {

                Data = trdestinationPrices.Select(x => x.ToModel()),
                Total = trdestinationPrices.TotalCount
            };
            return Json(gridModel);
        }


        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPriceInsert(GridCommand command, TransportDestinationPriceModel model)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationPrices"));


            // One price per loading and unloading destination pair: if a price with this pair
            // already exists, the exists message is returned as content and nothing is inserted.
            var transportDestinationPrice = this._transportDestinationService.GetAllTransportDestinationPrices(
                    loadingDestinationId: model.LoadingDestinationId,
                    unloadingDestinationId: model.UnloadingDestinationId).FirstOrDefault();

            if (transportDestinationPrice == null)
            {
                // With no existing row, the model is mapped into a new entity and stamped with the
                // creating user.
                transportDestinationPrice = model.ToEntity(transportDestinationPrice);
                transportDestinationPrice.CreatedByUserId = _workContext.CurrentUser.Id;
                // The object returned by GetProxiedEntity replaces the local reference; that
                // object is inserted and later read for the destination names in the log.
                transportDestinationPrice = _ghTransportDestinationPrice.GetProxiedEntity(transportDestinationPrice);
                _transportDestinationService.InsertTransportDestinationPrice(transportDestinationPrice);

                // The log reads LoadingDestination and UnloadingDestination names from the
                // inserted entity, so both navigation properties must be reachable at this point.
                _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationPriceInsert.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.TransportDestinationPrice.Insert"),
                        transportDestinationPrice.LoadingDestination.DestinationName,
                        transportDestinationPrice.UnloadingDestination.DestinationName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationPrice.Created"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportDestinationPrice.Exists"));
            }

            // The refreshed grid page is built from a factory-prepared list model, so it uses the
            // factory's defaults rather than the search fields the client had set.
            var listModel = new TransportDestinationPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationPriceListModel(listModel);
            return TransportDestinationPriceList(command, listModel);
        }



        /// <summary>
        /// Updates a route price; the record must exist and its new pair must not belong to another
        /// price.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPriceUpdate(GridCommand command, TransportDestinationPriceModel model)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationPrices"));

            var transportDestinationPrice = _transportDestinationService.GetTransportDestinationPriceById(model.Id);
            // An unknown id throws ArgumentException instead of returning a message.
            if (transportDestinationPrice == null)
                throw new ArgumentException("No transport destination price found with the specified id!");

            // The pair may be saved only if no price with a different Id already uses it. Example:
            // record 4 with pair (10, 20) can be saved unchanged, but moving it to a pair owned by
            // record 9 returns the exists message.
            if (this._transportDestinationService.GetAllTransportDestinationPrices(
                    loadingDestinationId: model.LoadingDestinationId,
                    unloadingDestinationId: model.UnloadingDestinationId).FirstOrDefault(x => x.Id != model.Id) == null)
            {
                transportDestinationPrice = model.ToEntity(transportDestinationPrice);
                // LastUpdatedByUserId records the editor of this change.
                transportDestinationPrice.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _transportDestinationService.UpdateTransportDestinationPrice(transportDestinationPrice);

                _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationPriceUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinationPrice.Update"),
                    transportDestinationPrice.LoadingDestination.DestinationName,
                    transportDestinationPrice.UnloadingDestination.DestinationName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationPrice.Updated"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportDestinationPrice.Exists"));
            }

            // Same refresh as insert: a factory-prepared list model is handed to the list action.
            var listModel = new TransportDestinationPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationPriceListModel(listModel);
            return TransportDestinationPriceList(command, listModel);
        }


        /// <summary>
        /// Deletes a route price and returns the grid page built from the listModel posted with the
        /// request, so the client's current filters are kept.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPriceDelete(GridCommand command, int id, TransportDestinationPriceListModel listModel)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices")) return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationPrices"));

            var transportDestinationPrice = _transportDestinationService.GetTransportDestinationPriceById(id);
            if (transportDestinationPrice == null)
                throw new ArgumentException("No transport destination price found with the specified id!");

            // The title is built before the delete from both destination names, for the activity
            // log.
            var listTitle = string.Format("{0} - {1}", transportDestinationPrice.LoadingDestination.DestinationName, transportDestinationPrice.UnloadingDestination.DestinationName);

            // false is passed as the second argument of the service delete.
            _transportDestinationService.DeleteTransportDestinationPrice(transportDestinationPrice, false);

            _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationPriceDelete.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.TransportDestinationPrice.Delete"), listTitle);

            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationPrice.Deleted"), true);

            return TransportDestinationPriceList(command, listModel);
        }


        /// <summary>
        /// Grid of route prices for one loading destination, passed positionally as the loading
        /// filter, with paging from the grid.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPriceListByLoadingDestination(GridCommand command, int loadingDestinationId)
        {
            var locationPrices = _transportDestinationService.GetAllTransportDestinationPrices(loadingDestinationId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportDestinationPriceModel>
            {
                Data = locationPrices.Select(x => x.ToModel()),
                Total = locationPrices.TotalCount
            };

            return Json(gridModel);
        }
        #endregion Transport Destination Price

        /// <summary>
        /// City price page, guarded by the same route price permission name.
        /// </summary>
        public ActionResult CityPrices()
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
            {
                return AccessDeniedView();
            }

            var model = new TransportDestinationCityPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationCityPriceListModel(model);

            return View(model);
        }

        /// <summary>
        /// Grid data for city prices, filtered by optional destination, city and carrier.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationCityPriceList(GridCommand command, TransportDestinationCityPriceListModel model)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationCityPrices"));

            var trdestinationPrices = _transportDestinationService.GetAllTransportDestinationCityPrices(model.SearchTransportDestinationId, model.SearchCityId, model.SearchCarrierId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportDestinationCityPriceModel>
            {
                Data = trdestinationPrices.Select(x => x.ToModel()),
                Total = trdestinationPrices.TotalCount
            };

            return Json(gridModel);
        }


        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationCityPriceInsert(GridCommand command, TransportDestinationCityPriceModel model)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationCityPrices"));

            // When binding failed, the text of the first error found across all fields is returned
            // as content and nothing is saved.
            if (!ModelState.IsValid)
                return Content(ModelState.Values.SelectMany(x => x.Errors).First().ErrorMessage);

            // One city price per destination, city and carrier combination: an existing match
            // returns the exists message and nothing is inserted.
            var transportDestinationCityPrice = _transportDestinationService.GetAllTransportDestinationCityPrices(
                    transportDestinationId: model.TransportDestinationId,
                    cityId: model.CityId,
                    carrierId: model.CarrierId).FirstOrDefault();

            if (transportDestinationCityPrice == null)
            {
                transportDestinationCityPrice = model.ToEntity(transportDestinationCityPrice);
                transportDestinationCityPrice.CreatedByUserId = _workContext.CurrentUser.Id;
                // As with route prices, the new entity is replaced by the GetProxiedEntity result
                // before insert, and the log then reads its TransportDestination name.
                transportDestinationCityPrice = _ghTransportDestinationCityPrice.GetProxiedEntity(transportDestinationCityPrice);
                _transportDestinationService.InsertTransportDestinationCityPrice(transportDestinationCityPrice);

                _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationCityPriceInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinationCityPrice.Insert"), transportDestinationCityPrice.TransportDestination.DestinationName);
                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationCityPrice.Created"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportDestinationCityPrice.Exists"));
            }

            // The refresh uses a factory-prepared list model, as in the route price insert.
            var listModel = new TransportDestinationCityPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationCityPriceListModel(listModel);

            return TransportDestinationCityPriceList(command, listModel);
        }



        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationCityPriceUpdate(GridCommand command, TransportDestinationCityPriceModel model)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices"))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationCityPrices"));

            // Updates a city price by Id; an unknown id throws with a localized not-found text.
            var transportDestinationCityPrice = _transportDestinationService.GetTransportDestinationCityPriceById(model.Id);
            if (transportDestinationCityPrice == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.destination.price.found"));

            // The posted values overwrite the loaded record; only its existence is checked before
            // the update.
            transportDestinationCityPrice = model.ToEntity(transportDestinationCityPrice);

            transportDestinationCityPrice.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            this._transportDestinationService.UpdateTransportDestinationCityPrice(transportDestinationCityPrice);

            _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationCityPriceUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinationCityPrice.Update"), transportDestinationCityPrice.TransportDestination.DestinationName);

            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationCityPrice.Updated"), true);

            var listModel = new TransportDestinationCityPriceListModel();
            this._transportDestinationModelFactory.PrepareTransportDestinationCityPriceListModel(listModel);
            return TransportDestinationCityPriceList(command, listModel);
        }


        /// <summary>
        /// Deletes a city price and returns the grid page built with the posted filters.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationCityPriceDelete(GridCommand command, int id, TransportDestinationCityPriceListModel listModel)
        {
            if (!_permissionService.Authorize("ManageTransportDestinationPrices")) return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportDestinationCityPrices"));

            var transportDestinationCityPrice = _transportDestinationService.GetTransportDestinationCityPriceById(id);
            if (transportDestinationCityPrice == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.destination.price.found"));

            // A "destination - city" title is built before deleting, for the log.
            var listTitle = string.Format("{0} - {1}", transportDestinationCityPrice.TransportDestination.DestinationName, transportDestinationCityPrice.City.CityName);

            _transportDestinationService.DeleteTransportDestinationCityPrice(transportDestinationCityPrice, false);

            _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationCityPriceDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinationCityPrice.Delete"), listTitle);

            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationCityPrice.Deleted"), true);

            return TransportDestinationCityPriceList(command, listModel);
        }


        /// <summary>
        /// Grid of city prices for one destination, passed positionally as the destination filter.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationCityPriceListByLoadingDestination(GridCommand command, int transportDestinationId)
        {
            var locationPrices = _transportDestinationService.GetAllTransportDestinationCityPrices(transportDestinationId,
                pageIndex: command.Page - 1, pageSize: command.PageSize);

            var gridModel = new GridModel<TransportDestinationCityPriceModel>
            {
                Data = locationPrices.Select(x => x.ToModel()),
                Total = locationPrices.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Dropdown source of loading destinations for transport request forms. The base list holds
        /// the non-deleted loading destinations the user is authorized for, optionally for one
        /// customer. When the caller asks for the options of an UNLOADING row of an existing
        /// request that already has a non-deleted LOADING row, the list is replaced by the
        /// destinations linked as children of that loading destination.
        /// </summary>
        public JsonResult GetAllLoadingDestinations(int? customerId = null, int? transportRequestDestinationTypeId = null, int? transportRequestId = null, int? transportDestinationId = null)
        {
            var sw = new Stopwatch();
            sw.Start();
            var user = _workContext.CurrentUser;

            var _authorizedTransportDestinationIds = user.AuthorizedTransportDestinations.Select(x => x.Id);

            IList<Core.Domain.TransportDestinations.TransportDestination> destinations = null;
            if (customerId.HasValue)
            {
                destinations = this._transportDestinationService.GetTransportDestinations(x => !x.IsDeleted && x.IsLoadingDestination && _authorizedTransportDestinationIds.Contains(x.Id) && x.CustomerId == customerId.Value).ToList();
                if (transportRequestDestinationTypeId.HasValue && transportRequestId.HasValue)
                {
                    if (transportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.UNLOADING)
                    {
                        // The request is loaded only for the unloading case; its destination rows
                        // decide whether the child list replaces the base list.
                        var request = this._transportRequestService.GetTransportRequestById(transportRequestId.Value);
                        if (request != null && request.TransportRequestDestinations.Count > 0)
                        {
                            // Only the first non-deleted LOADING row is used as the parent for the
                            // child lookup.
                            var _requestDestination = request.TransportRequestDestinations.FirstOrDefault(a => a.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING && !a.IsDeleted);
                            if (_requestDestination != null)
                            {
                                // A missing transportDestinationId becomes 0, so no destination
                                // already used on the request is exempted from the exclusion
                                // below.
                                transportDestinationId = transportDestinationId.HasValue ? transportDestinationId : 0;

                                // Children come from non-deleted parent links to the request's
                                // loading destination, skipping deleted children and other
                                // customers. Destinations already used on the request are then
                                // dropped, except transportDestinationId. Example: links 10 to
                                // {20,21,22}, request uses 21 and 22, editing the row with 22: the
                                // result is {20,22}.
                                destinations =

                                    _transportDestinationParentService.Get(x => !x.IsDeleted && x.ParentTransportDestinationId == _requestDestination.TransportDestinationId).Where(w => !w.TransportDestination.IsDeleted)
                                    .Select(x => x.TransportDestination).Where(a => a.CustomerId == customerId.Value).ToList().Where(a => !request.TransportRequestDestinations.Any(s => s.TransportDestinationId == a.Id && s.TransportDestinationId != transportDestinationId && !a.IsDeleted)).ToList();
                            }
                        }
                    }
                }
            }
            else
            {
                // Same flow without the customer restriction, for callers that pass no customer.
                destinations = this._transportDestinationService.GetTransportDestinations(x => !x.IsDeleted && x.IsLoadingDestination && _authorizedTransportDestinationIds.Contains(x.Id)).ToList();
                if (transportRequestDestinationTypeId.HasValue && transportRequestId.HasValue)
                {
                    if (transportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.UNLOADING)
                    {
                        var request = this._transportRequestService.GetTransportRequestById(transportRequestId.Value);
                        if (request != null && request.TransportRequestDestinations.Count > 0)
                        {
                            var _requestDestination = request.TransportRequestDestinations.FirstOrDefault(a => a.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING && !a.IsDeleted);
                            if (_requestDestination != null)
                            {
                                transportDestinationId = transportDestinationId.HasValue ? transportDestinationId : 0;

                                // Same child lookup and exclusion as the customer branch, without
                                // the customer filter.
                                destinations =

                                    _transportDestinationParentService.Get(x => !x.IsDeleted && x.ParentTransportDestinationId == _requestDestination.TransportDestinationId).Where(w => !w.TransportDestination.IsDeleted)
                                    .Select(x => x.TransportDestination).ToList().Where(a => !request.TransportRequestDestinations.Any(s => s.TransportDestinationId == a.Id && s.TransportDestinationId != transportDestinationId && !a.IsDeleted)).ToList();
                            }
                        }
                    }
                }
            }



            // Item text: the location code and " - " only when the code is not blank, then name,
            // town and city. Code "A1", name "Depot", town "T", city "C" gives "A1 - Depot (T /
            // C)".
            var listItems = new List<SelectListItem>();
            if (destinations != null && destinations.Count > 0)
            {
                foreach (var item in destinations)
                {
                    var listItem = new SelectListItem
                    {
                        Value = item.Id.ToString(),
                        Text = string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(item.CustomerLocationCode)) ? item.CustomerLocationCode + " - " : string.Empty, item.DestinationName, item.Town.TownName, item.City.CityName),
                    };
                    listItems.Add(listItem);
                }

                // The Choose placeholder with value 0 is added only when there is more than one
                // option, so a single destination is returned alone.
                if (destinations.Count > 1)
                    listItems.Insert(0, new SelectListItem { Value = 0.ToString(), Text = _localizationService.GetResource("Web.Common.Choose"), Selected = true });
            }

            sw.Stop();
            // The total run time is written per request with the current user's id through the
            // transport order service.
            _transportOrderService.InsertPageExecutionLog("GetAllLoadingDestinations", "JsonResult", "TransportDestination", "genel toplam", sw.Elapsed, _workContext.CurrentUser.Id);
            return new JsonResult { Data = listItems, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Select data for destinations of the user's company with optional type, region, direction
        /// and parent filters; items come back as v1 (value), v2 (text) and v3 (selected flag).
        /// </summary>
        public JsonResult AllTransportDestinations(string label, int? selectedId, bool? isLoadingDestination = null, bool? isUnloadingDestination = null, int[] regionIds = null, int? parentId = null, int? transportDestinationTypeId = null)
        {
            var sw = new Stopwatch();
            sw.Start();

            var sw1 = new Stopwatch();
            sw1.Start();
            // A region filter without an explicit direction defaults to loading destinations.
            if (regionIds != null && !isLoadingDestination.HasValue)
            {
                isLoadingDestination = true;
            }
            var transportDestinations = _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId, transportDestinationTypeId: transportDestinationTypeId,
                regionIds: regionIds, isLoadingDestination: isLoadingDestination, isUnloadingDestination: isUnloadingDestination, parentId: parentId).ToList();

            sw1.Stop();
            _transportOrderService.InsertPageExecutionLog("AllTransportDestinations", "JsonResult", "TransportDestination", "step: 1", sw1.Elapsed, _workContext.CurrentUser.Id);

            // sw1.Start resumes the same stopwatch without a reset, so the elapsed times logged
            // for steps 2 and 3 include the time of the earlier steps.
            sw1.Start();
            // For warehouse or region managers the service result is replaced by the user's own
            // authorized destinations, without reapplying the type, direction or parent filters.
            // If that authorized list is empty, the service result is kept.
            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {

                List<Core.Domain.TransportDestinations.TransportDestination> authorizedDestinations = null;
                // Region narrowing applies only when the first region id is not 0; a destination
                // matches when any of its regions is in the list.
                if (regionIds != null && regionIds.Length > 0 && regionIds[0] != 0)
                {
                    authorizedDestinations = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => a.Regions.Any(x => regionIds.Contains(x.Id))).ToList();
                }
                else
                {
                    authorizedDestinations = _workContext.CurrentUser.AuthorizedTransportDestinations.ToList();
                }

                if (authorizedDestinations != null && authorizedDestinations.Count > 0)
                {
                    transportDestinations = authorizedDestinations;
                }

            }

            // A label adds a placeholder with Id 0 at the top; its value becomes an empty string
            // and its text is the label alone.
            if (!String.IsNullOrWhiteSpace(label))
            {
                transportDestinations.Insert(0, new Core.Domain.TransportDestinations.TransportDestination { CustomerLocationCode = string.Empty, DestinationName = label, Id = 0 });
            }


            sw1.Stop();
            _transportOrderService.InsertPageExecutionLog("AllTransportDestinations", "JsonResult", "TransportDestination", "step: 2", sw1.Elapsed, _workContext.CurrentUser.Id);

            sw1.Start();
            // The query is deferred: the projection runs at result.ToList() in the return, after
            // the step 3 timing is logged. v3 marks the item whose Id equals selectedId; a null
            // selectedId marks none.
            var result = (from m in transportDestinations
                          select new
                          {
                              v1 = m.Id > 0 ? m.Id.ToString() : "",
                              v2 = m.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(m.CustomerLocationCode)) ? m.CustomerLocationCode + " - " : string.Empty, m.DestinationName, m.Town.TownName, m.City.CityName) : m.DestinationName,
                              v3 = m.Id == selectedId,
                          });

            sw1.Stop();
            _transportOrderService.InsertPageExecutionLog("AllTransportDestinations", "JsonResult", "TransportDestination", "step: 3", sw1.Elapsed, _workContext.CurrentUser.Id);
            sw.Stop();
            _transportOrderService.InsertPageExecutionLog("AllTransportDestinations", "JsonResult", "TransportDestination", "genel toplam", sw.Elapsed, _workContext.CurrentUser.Id);
            return new JsonResult { Data = result.ToList(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }






        /// <summary>
        /// Select data filtered by direction and, when the user has any authorized destinations, by
        /// their ids; with none, null is passed for that filter.
        /// </summary>
        public JsonResult CompanyAllTransportDestinations(string label, int? selectedId, bool? isLoadingDestination = null, bool? isUnloadingDestination = null)
        {
            var destinations = _transportDestinationService.GetAllTransportDestinations(isLoadingDestination: isLoadingDestination, isUnloadingDestination: isUnloadingDestination, authorizedLoadingDestinationIds: _workContext.CurrentUser.AuthorizedTransportDestinations != null && _workContext.CurrentUser.AuthorizedTransportDestinations.Count() > 0 ? _workContext.CurrentUser.AuthorizedTransportDestinations.Select(t => t.Id).ToArray() : null);

            // The optional label becomes a placeholder with Id 0 at the top.
            if (!String.IsNullOrWhiteSpace(label))
            {
                destinations.Insert(0, new Core.Domain.TransportDestinations.TransportDestination { CustomerLocationCode = string.Empty, DestinationName = label, Id = 0 });
            }

            var data = destinations.Select(m => new SelectListItemModel
            {
                Id = m.Id > 0 ? m.Id.ToString() : "",
                Text = string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(m.CustomerLocationCode)) ? m.CustomerLocationCode + " - " : string.Empty, m.DestinationName, m.Town.TownName, m.City.CityName),
                Selected = m.Id == selectedId
            }).ToList();

            // A Choose entry with an empty Id is always inserted above everything and marked
            // selected, so with a label the list starts with two leading entries.
            data.Insert(0, new SelectListItemModel { Id = "", Text = _localizationService.GetResource("Web.Common.Choose"), Selected = true });

            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// AJAX create answering with isDone, message and selectedValue; on success selectedValue
        /// carries the new destination's Id.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportDestination(TransportDestinationModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinations))
            {
                return Json(new
                {
                    isDone = false,
                    message = _localizationService.GetResource("web.common.no.access"),
                    selectedValue = 0
                });
            }

            // Same company-wide case-insensitive name check as Create; a clash returns isDone
            // false with selectedValue 0 and saves nothing.
            if (_transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId).FirstOrDefault(x => x.DestinationName.ToLower() == model.DestinationName.ToLower()) != null)
            {
                return Json(new
                {
                    isDone = false,
                    message = _localizationService.GetResource("Web.TransportDestinations.Fields.DestinationName.Exists"),
                    selectedValue = 0
                });
            }

            // Unlike Create, the entity is saved with only company and creator added; no region
            // sync, parent links or location-code check happen here.
            var _transportDestination = model.ToEntity();
            _transportDestination.CompanyId = _workContext.CurrentUser.CompanyId.Value;
            _transportDestination.AddedByUserId = _workContext.CurrentUser.Id;
            _transportDestinationService.InsertTransportDestination(_transportDestination);

            _userActivityService.InsertActivity(Core.Domain.Logging.SystemActivityLogTypes.TransportDestinationInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinations.Insert"), _transportDestination.DestinationName);

            return Json(new
            {
                isDone = true,
                message = "OK",
                selectedValue = _transportDestination.Id
            });
        }

        /// <summary>
        /// Destinations of one region, kept only if they are loading destinations, with a selected
        /// Choose item of empty value first.
        /// </summary>
        public JsonResult GetTransportDestinationsByRegionId(int regionId)
        {
            var destinations = _transportDestinationService.GetAllTransportDestinations(regionIds: new[] { regionId }).ToList();

            // The loading filter runs in memory after the service call; an empty result skips it
            // and yields only the Choose item.
            if (destinations != null && destinations.Count > 0)
            {
                destinations = destinations.Where(a => a.IsLoadingDestination).ToList();
            }
            var items = destinations.Select(x => new SelectListItem
            {
                Text = string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName),
                Value = x.Id.ToString()
            }).ToList();
            items.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty, Selected = true });

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }



        /// <summary>
        /// Checks that the loading destination of an order's request has a waybill series,
        /// answering with isDone and message.
        /// </summary>
        [HttpPost]
        public JsonResult CheckTransportDestinationWaybillSeries(int transportOrderId)
        {
            // An order id that matches nothing returns isDone false with the order-not-found
            // message.
            var _order = _transportOrderService.Get(x => x.Id == transportOrderId).FirstOrDefault();

            if (_order == null) return Json(new { isDone = false, message = _localizationService.GetResource("Web.TransportOrders.Errors.TransportOrderNotFound") });

            // The first request destination whose destination is a loading destination is used;
            // the deleted flag of the request rows is not considered.
            var _destination = _order.TransportRequest.TransportRequestDestinations.FirstOrDefault(x => x.TransportDestination.IsLoadingDestination).TransportDestination;

            // A blank or whitespace-only series counts as missing.
            if (string.IsNullOrWhiteSpace(_destination.WaybillSeries)) return Json(new { isDone = false, message = _localizationService.GetResource("Web.TransportDestinations.Errors.WaybillSeriesCannotBeNullOrEmpty") });

            return Json(new { isDone = true, message = "OK" });
        }

        /// <summary>
        /// All loading destinations as select items; items whose Id is in selectedIds are marked
        /// selected.
        /// </summary>
        public JsonResult GetLoadingDestinations(IList<int> selectedIds = null)
        {
            var items = _transportDestinationService.GetAllTransportDestinations(isLoadingDestination: true).Select(x => new SelectListItem
            {
                Text = x.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName) : x.DestinationName,
                Value = x.Id > 0 ? x.Id.ToString() : "",
                Selected = selectedIds != null && selectedIds.Contains(x.Id)
            }).ToList();
            // The Choose item is selected only when selectedIds is null.
            items.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = selectedIds == null });
            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public JsonResult GetParentDestinations(int transportDestinationId)
        {
            // ToList runs before Select, so the text is built in memory from each link's parent
            // destination; the value is the parent's id.
            var items = _transportDestinationParentService.Get(x => x.TransportDestinationId == transportDestinationId && !x.IsDeleted).ToList().Select(x => new SelectListItem
            {
                Text = x.ParentTransportDestinationId > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.ParentTransportDestination.CustomerLocationCode)) ? x.ParentTransportDestination.CustomerLocationCode + " - " : string.Empty, x.ParentTransportDestination.DestinationName, x.ParentTransportDestination.Town.TownName, x.ParentTransportDestination.City.CityName) : x.ParentTransportDestination.DestinationName,
                Value = x.ParentTransportDestinationId > 0 ? x.ParentTransportDestinationId.ToString() : "",
            }).ToList();

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        /// <summary>
        /// True only when the request exists and has a non-deleted LOADING row, the same condition
        /// that makes GetAllLoadingDestinations switch to child destinations.
        /// </summary>
        public JsonResult CheckLoadDestinationIsHas(int? transportRequestId = null)
        {
            bool checkIsTrue = false;
            if (transportRequestId.HasValue)
            {
                var request = this._transportRequestService.GetTransportRequestById(transportRequestId.Value);
                if (request != null && request.TransportRequestDestinations.Count > 0)
                {
                    var _requestDestination = request.TransportRequestDestinations.FirstOrDefault(a => a.TransportRequestDestinationTypeId == (int)TransportRequestDestinationTypeNames.LOADING && !a.IsDeleted);
                    if (_requestDestination != null)
                    {
                        checkIsTrue = true;
                    }
                }

            }


            return new JsonResult { Data = checkIsTrue, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        /// <summary>
        /// True when the request has at least two non-deleted destination rows; a null or unknown
        /// id gives false.
        /// </summary>
        public JsonResult CheckDestinationCount(int? transportRequestId = null)
        {
            bool checkIsTrue = false;
            if (transportRequestId.HasValue)
            {
                var request = this._transportRequestService.GetTransportRequestById(transportRequestId.Value);
                if (request != null && request.TransportRequestDestinations.Count > 0)
                {
                    var _requestDestinationCount = request.TransportRequestDestinations.Where(a => !a.IsDeleted).ToList();
                    if (_requestDestinationCount.Count >= 2)
                    {
                        checkIsTrue = true;
                    }
                }

            }


            return new JsonResult { Data = checkIsTrue, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Search dropdown of loading destinations. selectedIds holds region ids, and a first value
        /// of 0 means all regions. Warehouse and region managers are limited to their non-deleted
        /// authorized loading destinations; other users get every non-deleted loading destination.
        /// </summary>
        public JsonResult GetSearchLoadingDestinations(IList<int> selectedIds = null)
        {
            var destinations = _transportDestinationService.GetAllTransportDestinations(isLoadingDestination: true);

            List<Core.Domain.TransportDestinations.TransportDestination> transportDestination = null;
            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                transportDestination = _workContext.CurrentUser.AuthorizedTransportDestinations.Where(a => !a.IsDeleted && a.IsLoadingDestination).ToList();
            }


            List<SelectListItem> items = null;

            // Region narrowing applies only when the first id is not 0. Example: selectedIds {3,
            // 8} keeps destinations that belong to region 3 or region 8.
            if (selectedIds != null && selectedIds[0] != 0)
            {
                if (transportDestination != null)
                {
                    // For managers both the region match and membership in their authorized list
                    // must hold.
                    items = destinations.Where(a => !a.IsDeleted && a.Regions.Any(x => selectedIds.Contains(x.Id)) && transportDestination.Any(x => x.Id == a.Id)).Select(x => new SelectListItem
                    {
                        Text = x.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName) : x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }
                else
                {
                    items = destinations.Where(a => !a.IsDeleted && a.Regions.Any(x => selectedIds.Contains(x.Id))).Select(x => new SelectListItem
                    {
                        Text = x.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName) : x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }
            }
            else
            {
                // Without region narrowing, managers get their authorized subset and other users
                // all non-deleted loading destinations.
                if (transportDestination != null)
                {
                    items = destinations.Where(a => !a.IsDeleted && transportDestination.Any(x => x.Id == a.Id)).Select(x => new SelectListItem
                    {
                        Text = x.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName) : x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }
                else
                {
                    items = destinations.Where(a => !a.IsDeleted).Select(x => new SelectListItem
                    {
                        Text = x.Id > 0 ? string.Format("{0}{1} ({2} / {3})", !(string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName) : x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }

            }


            // An All item with an empty value is always put first and marked selected.
            items.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.All"), Value = "", Selected = true });

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Search dropdown of unloading destinations, with text showing the name only. selectedIds
        /// are region ids, a first value of 0 meaning all regions. A non-zero
        /// selectedLoadingDestination keeps only destinations whose single
        /// ParentTransportDestinationId field equals it; the parent link rows are not consulted.
        /// </summary>
        public JsonResult GetSearchUnloadingLoadingDestinations(IList<int> selectedIds = null, int selectedLoadingDestination = 0)
        {
            var destinations = _transportDestinationService.GetAllTransportDestinations(isUnloadingDestination: true);

            List<SelectListItem> items = null;

            // Four cases are handled: regions only, regions plus loading destination, loading
            // destination only, or neither.
            if (selectedIds != null && selectedIds[0] != 0 && selectedLoadingDestination == 0)
            {
                items = destinations.Where(a => !a.IsDeleted && a.Regions.Any(x => selectedIds.Contains(x.Id))).Select(x => new SelectListItem
                {
                    Text = x.DestinationName,
                    Value = x.Id > 0 ? x.Id.ToString() : ""
                }).ToList();
            }
            else if (selectedIds != null && selectedIds[0] != 0 && selectedLoadingDestination != 0)
            {
                // Example: regions {3} with loading destination 10 keeps unloading destinations in
                // region 3 whose parent field is 10.
                items = destinations.Where(a => !a.IsDeleted && a.ParentTransportDestinationId != null && a.ParentTransportDestinationId == selectedLoadingDestination && a.Regions.Any(x => selectedIds.Contains(x.Id))).Select(x => new SelectListItem
                {
                    Text = x.DestinationName,
                    Value = x.Id > 0 ? x.Id.ToString() : ""
                }).ToList();
            }
            else
            {

                if (selectedLoadingDestination != 0)
                {
                    items = destinations.Where(a => !a.IsDeleted && a.ParentTransportDestinationId != null && a.ParentTransportDestinationId == selectedLoadingDestination).Select(x => new SelectListItem
                    {
                        Text = x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }
                else
                {
                    items = destinations.Where(a => !a.IsDeleted).Select(x => new SelectListItem
                    {
                        Text = x.DestinationName,
                        Value = x.Id > 0 ? x.Id.ToString() : ""
                    }).ToList();
                }
            }

            // The All item is inserted first in every case.
            items.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.All"), Value = "", Selected = true });

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        #region Utilities

        /// <summary>
        /// Marks a parent link as soft-deleted with the current time and user and collects it. The
        /// flags are set on the loaded object right away, and the change is written when the list
        /// is passed to RemoveTransportDestinationParent.
        /// </summary>
        private void AddOldParentList(IList<Core.Domain.TransportDestinations.TransportDestinationParent> oldParentList, Core.Domain.TransportDestinations.TransportDestinationParent oldParent)
        {
            oldParent.IsDeleted = true;
            oldParent.RemovedDate = DateTime.Now;
            oldParent.RemovedUserId = _workContext.CurrentUser.Id;
            oldParentList.Add(oldParent);
        }

        #endregion
    }
}
