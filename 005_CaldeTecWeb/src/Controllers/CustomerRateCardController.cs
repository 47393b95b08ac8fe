/*
 * Serves the customer rate card admin pages: a filtered, paged grid, create and edit forms, Excel
 * template download, export and import, and single or bulk deletion. Nearly every action first
 * checks the ManageCustomerRateCard permission; InsertFromTemplate and DeleteItem fold that check
 * into their reply, and List checks it only after setting a view flag. Reads go through the rate
 * card service's long positional GetAllCustomerRateCards filter, whose argument order must match
 * across the grid, export, bulk delete and duplicate checks. Edit keeps history: when the transfer
 * type or a validity date changes, it closes or keeps the existing card and inserts a new one,
 * then asks the transport order service to update older orders against the new card.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Directory;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Customers;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class CustomerRateCardController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Reads, inserts, updates and deletes rate cards; every query here goes through its
        /// positional GetAllCustomerRateCards overload.
        /// </summary>
        private readonly ICustomerRateCardService _customerRateCardService;
        /// <summary>
        /// Fills list and edit models before a view is rendered, including after a failed post so
        /// the form can be shown again.
        /// </summary>
        private readonly ICustomerRateCardModelFactory _customerRateCardModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IDocumentService _documentService;
        private readonly IImportManager _importManager;
        private readonly IExportManager _exportManager;
        private readonly ILogger _logger;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportDestinationParentService _transportDestinationParentService;
        /// <summary>
        /// Called after a new card version is inserted, and before a single card is deleted, so
        /// existing transport orders can be updated against it.
        /// </summary>
        private readonly ITransportOrderService _transportOrderService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators arrive through the constructor and are stored as-is; no action creates
        /// its own services.
        /// </summary>
        public CustomerRateCardController(
            ICustomerRateCardService customerRateCardService,
            ICustomerRateCardModelFactory customerRateCardModelFactory, 
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService, 
            IWorkContext workContext,
            IDocumentService documentService, 
            IImportManager importManager,
            IExportManager exportManager,
            ILogger logger,
            ITransportDestinationService transportDestinationService,
            ITransportDestinationParentService transportDestinationParentService,
            ITransportOrderService transportOrderService)
        {
            _customerRateCardService = customerRateCardService;
            _customerRateCardModelFactory = customerRateCardModelFactory;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _documentService = documentService;
            _importManager = importManager;
            _exportManager = exportManager;
            _logger = logger;
            _transportDestinationService = transportDestinationService;
            _transportDestinationParentService = transportDestinationParentService;
            _transportOrderService = transportOrderService;
        }

        #endregion

        #region Main

        /// <summary>
        /// The bare controller route has no page of its own and sends the browser to the grid page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        #region List

        public ActionResult List()
        {
            // ViewBag.permissionRight is true only when the current user holds the role whose Id
            // is 1; the view reads that flag.
            var userRoleIds = _workContext.CurrentUser.UserRoles.Select(x => x.Id).ToArray();
            // The flag is set before the permission check below, so it is assigned even when
            // access is then denied.
            ViewBag.permissionRight = userRoleIds.Contains(1);

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // The grid rows are not loaded here; the page fetches them through
            // CustomerRateCardList.
            var model = new CustomerRateCardListModel();
            _customerRateCardModelFactory.PrepareCustomerRateCardListModel(model);

            return View(model);
        }

        /// <summary>
        /// Custom binding means the grid sends its paging command here and expects one page of rows
        /// plus the full match count as JSON.
        /// </summary>
        [HttpPost]
        [GridActionAttribute(EnableCustomBinding = true)]
        public ActionResult CustomerRateCardList(GridCommand command, CustomerRateCardListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // The end-date filter is moved to the last second of the chosen day. A day picked at
            // midnight becomes 23:59:59 of that same day, so cards ending later on that day still
            // match.
            if (model.SearchValidityEndDate != null)
            {
                model.SearchValidityEndDate = model.SearchValidityEndDate.Value.AddDays(1).AddSeconds(-1);
            }
            // The grid's page number starts at 1 and the service takes a zero-based index, so page
            // 1 is sent as 0. The three trailing material filters are always null here, and the
            // final flag is false, unlike in the duplicate checks.
            var customerRateCards = _customerRateCardService.GetAllCustomerRateCards(
                model.SearchCustomerId, model.SearchTransferTypeId, 
                model.SearchTransportDestinationId, model.SearchParentTransportDestinationId,  
                model.SearchTransportVehicleCategoryId, model.SearchPriceTypeId,
                model.SearchValidityStartDate, model.SearchValidityEndDate, null, 
                model.SearchTransferPriceMin, model.SearchTransferPriceMax,
                model.SearchTransportVehicleTypeId, model.SearchKmRangeFrom, 
                model.SearchKmRangeTo, model.SearchCompanyId, model.SearchCityId, null, null, null,  false, 
                command.Page - 1, command.PageSize, false);
            // Total carries the count across all pages, not only the rows returned, so the grid
            // can draw its pager.
            var gridModel = new GridModel<CustomerRateCardModel>
            {
                Data = customerRateCards.Select(x => x.ToModel()),
                Total = customerRateCards.TotalCount
            };

            return Json(gridModel);
        }

        #endregion

        #region Create / Edit / Delete

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // A fresh model gets only the factory's lookup data; passing null tells the factory
            // there is no stored card behind it.
            var model = new CustomerRateCardModel();
            _customerRateCardModelFactory.PrepareCustomerRateCardModel(model, null);

            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueNew to true when the "save-new" button posted the
        /// form; FormValueRequired makes this overload answer only to the "save" or "save-new"
        /// buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(CustomerRateCardModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // Duplicate check: every field of the posted card, including the material filters, is
            // passed as a filter, with the final flag set to true and no page limit. Any match
            // adds a model error, so the insert below is skipped and the form comes back with the
            // message.
            if (_customerRateCardService.GetAllCustomerRateCards(
                model.CustomerId, model.TransferTypeId, model.TransportDestinationId,
                model.ParentTransportDestinationId, model.TransportVehicleCategoryId, model.PriceTypeId,
                model.ValidityStartDate, model.ValidityEndDate, null,
                null, null, model.TransportVehicleTypeId, model.KmRangeFrom, model.KmRangeTo, model.CompanyId,
                model.CityId, model.MaterialId, model.MaterialGroupId, model.MaterialProductGroupId, false, 0, int.MaxValue, true).FirstOrDefault() != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.CustomerRateCard.Exists"));
            }

            if (ModelState.IsValid)
            {
                // The creator is taken from the logged-in user, not from the posted form.
                var customerRateCard = model.ToEntity();
                customerRateCard.CreatedByUserId = _workContext.CurrentUser.Id;
                _customerRateCardService.InsertCustomerRateCard(customerRateCard);

                // The activity log entry uses the Id the insert assigned to the new card.
                _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.CustomerRateCard.Insert"), customerRateCard.Id);

                SuccessNotification(_localizationService.GetResource("Web.CustomerRateCard.Insert"));

                // "Save and new" returns to an empty create form; a plain save goes back to the
                // grid.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On a failed post the posted values are kept and only the lookup data is filled in
            // again.
            _customerRateCardModelFactory.PrepareCustomerRateCardModel(model, null);

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            var customerRateCard = _customerRateCardService.GetCustomerRateCardById(id);
            // Missing and soft-deleted cards are treated the same: the user is sent back to the
            // grid.
            if (customerRateCard == null || customerRateCard.IsDeleted)
                return RedirectToAction("List");

            var model = customerRateCard.ToModel();
            // Unlike Create, the stored card is passed so the factory can fill the model from it.
            _customerRateCardModelFactory.PrepareCustomerRateCardModel(model, customerRateCard);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(CustomerRateCardModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // The stored card is loaded again on post; its values, not the posted ones, decide
            // which of the three update paths below runs.
            var customerRateCard = _customerRateCardService.GetCustomerRateCardById(model.Id);
            if (customerRateCard == null || customerRateCard.IsDeleted)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // First path: a changed transfer type never edits the stored card's content. It
                // closes the old card and inserts a new one, but only if no card with the new
                // values already exists.
                if (model.TransferTypeId != customerRateCard.TransferTypeId)
                {
                    //kayıt yok
                    if (_customerRateCardService.GetAllCustomerRateCards(
                        model.CustomerId, model.TransferTypeId, model.TransportDestinationId,
                        model.ParentTransportDestinationId, model.TransportVehicleCategoryId, model.PriceTypeId,
                        model.ValidityStartDate, model.ValidityEndDate, null,
                        null, null, model.TransportVehicleTypeId,
                        model.KmRangeFrom, model.KmRangeTo, model.CompanyId, model.CityId, model.MaterialId, model.MaterialGroupId,
                        model.MaterialProductGroupId, false, 0, int.MaxValue, true).FirstOrDefault() != null)
                    {
                        ModelState.AddModelError("", _localizationService.GetResource("Web.CustomerRateCard.Exists"));

                        // Returning here skips both the update of the old card and the insert of
                        // the new one.
                        _customerRateCardModelFactory.PrepareCustomerRateCardModel(model, null);
                        return View(model);
                    }
                    // Both dates are compared as day.month.year strings, so only the calendar day
                    // counts. If the old card started today, the new one starts at this moment.
                    // Otherwise the posted start date is kept.
                    var now = DateTime.Now;
                    model.ValidityStartDate = now.ToString("dd.MM.yyyy") == customerRateCard.ValidityStartDate.ToString("dd.MM.yyyy") ? now : model.ValidityStartDate;
                    // The old card ends exactly where the new one begins, so the two versions meet
                    // without a gap.
                    customerRateCard.ValidityEndDate = Convert.ToDateTime(model.ValidityStartDate);
                    customerRateCard.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _customerRateCardService.UpdateCustomerRateCard(customerRateCard);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardUpdate.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.CustomerRateCard.Update"), customerRateCard.Id);

                    // Resetting Id to 0 makes the posted model a new row rather than an overwrite.
                    // The parent destination is copied from the old card, so the posted one is
                    // ignored.
                    var entity = model.ToEntity();
                    entity.Id = 0;
                    entity.ParentTransportDestinationId = customerRateCard.ParentTransportDestinationId;
                    entity.CreatedByUserId = _workContext.CurrentUser.Id;
                    _customerRateCardService.InsertCustomerRateCard(entity);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.CustomerRateCard.Insert"), entity.Id);


                    // Older orders are updated only when the new card starts before now. When the
                    // start was set to now above, the values are equal and no update happens. A
                    // null start makes the comparison false.
                    if (now > model.ValidityStartDate)
                    {
                        _transportOrderService.UpdateOldTransportOrders(entity.Id);
                    }


                    SuccessNotification(_localizationService.GetResource("Web.CustomerRateCard.Insert"));

                    return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
                }
                else if ((model.ValidityStartDate != null && customerRateCard.ValidityStartDate.ToString("dd.MM.yyyy") != model.ValidityStartDate.Value.ToString("dd.MM.yyyy"))
                    || (model.ValidityEndDate != null && customerRateCard.ValidityEndDate.ToString("dd.MM.yyyy") != model.ValidityEndDate.Value.ToString("dd.MM.yyyy")))
                {
                    //iki tarih farklı kayıt update istenirse yeni kayıt eklenecek.
                    // A new start inside the existing entry's period closes that entry there, so
                    // the two versions don't overlap; a period elsewhere leaves it as it is.
                    if (model.ValidityStartDate?.Date > customerRateCard.ValidityStartDate.Date
                        && model.ValidityStartDate?.Date <= customerRateCard.ValidityEndDate.Date)
                    {
                        // The old card's end is moved to the new start, so its period stops where
                        // the new card takes over.
                        customerRateCard.ValidityEndDate = model.ValidityStartDate.Value;
                        customerRateCard.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        _customerRateCardService.UpdateCustomerRateCard(customerRateCard);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardUpdate.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.CustomerRateCard.Update"), customerRateCard.Id);
                    }

                    // As in the first path, Id 0 makes this an insert, and the parent destination
                    // comes from the stored card.
                    var entity = model.ToEntity();
                    entity.Id = 0;
                    entity.CreatedByUserId = _workContext.CurrentUser.Id;
                    entity.ParentTransportDestinationId = customerRateCard.ParentTransportDestinationId;
                    _customerRateCardService.InsertCustomerRateCard(entity);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.CustomerRateCard.Insert"), entity.Id);

                    // Unlike the first path, older orders are updated against the new card
                    // whatever its start date is.
                    _transportOrderService.UpdateOldTransportOrders(entity.Id);

                    SuccessNotification(_localizationService.GetResource("Web.CustomerRateCard.Insert"));

                    return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
                }
                else
                {
                    // Third path: nothing that forces a new version changed, so the posted values
                    // are mapped onto the loaded entity and saved in place.
                    customerRateCard = model.ToEntity(customerRateCard);
                    customerRateCard.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    _customerRateCardService.UpdateCustomerRateCard(customerRateCard);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardUpdate.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.CustomerRateCard.Update"), customerRateCard.Id);

                    SuccessNotification(_localizationService.GetResource("Web.CustomerRateCard.Update"));

                    return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
                }
            }

            // Reached only when model validation failed; the form is shown again with the posted
            // values.
            _customerRateCardModelFactory.PrepareCustomerRateCardModel(model, null);

            return View(model);
        }

        #endregion

        #endregion

        #region InsertFromTemplate

        /// <summary>
        /// Returns JSON with a result flag and a message, so the calling page can show the outcome
        /// without a page reload.
        /// </summary>
        [HttpPost]
        public ActionResult InsertFromTemplate(int documentId)
        {
            var result = false;
            // The no-access text is the default message. If the permission check fails, it is
            // returned with result false.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomerRateCard.SystemName);
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                var document = _documentService.GetDocumentById(documentId);
                if (document != null)
                {
                    // Only a stored extension exactly equal to ".xlsx" is accepted; the string
                    // comparison is case-sensitive, so ".XLSX" is rejected.
                    if (document.FileExtension == ".xlsx")
                    {
                        var pathFile = _documentService.GetDocumentLocalPath(document, document.FileName, null);
                        if (System.IO.File.Exists(pathFile))
                        {
                            try
                            {
                                // The file is opened read-only and closed by the using block, even
                                // when the import throws.
                                using (var fs = System.IO.File.OpenRead(pathFile))
                                {
                                    // Whatever text the import returns becomes the reply message
                                    // and is also written to the log.
                                    message = _importManager.ImportCustomerRateCardFromXlsx(fs);

                                    // The log title is a localized text with the current time
                                    // placed in front of it.
                                    _logger.InsertLog(LogLevel.Information, string.Format("{0} " + _localizationService.GetResource("web.customer.price.list.upload.log.with.date"), DateTime.Now), message, _workContext.CurrentUser);

                                    // result is set only after both the import and the log write
                                    // finished without an exception.
                                    result = true;
                                }
                            }
                            catch (Exception exc)
                            {
                                // Any failure in the import or the log write turns the reply into
                                // the exception's messages and leaves result false.
                                message = exc.ToAllMessages();
                            }
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.Documents.FileNotFound");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.Documents.FileExtension.NotCorrect");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Documents.NotFound");
                }
            }

            return Json(new
            {
                result = result,
                message = message
            });
        }

        #endregion

        /// <summary>
        /// Bound to the List route with ActionName; FormValueRequired makes this action handle the
        /// grid form only when it was posted by the export-all or template button.
        /// </summary>
        [HttpPost, ActionName("List")]
        [ParameterBasedOnFormName("exportExcelTemplate", "exportExcelTemplate")]
        [FormValueRequired("exportexcel-all", "exportExcelTemplate")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(CustomerRateCardListModel model, bool exportExcelTemplate)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            // The template button gets an empty import template. Any other export button gets
            // every card that matches the current search filters.
            if (exportExcelTemplate)
            {
                var templateBytes = _exportManager.ExportCustomerRateCardTemplateToXlsx();
                return new FileContentResult(templateBytes, MimeTypeMap.GetMimeType(".xlsx"))
                {
                    FileDownloadName = _localizationService.GetResource("web.customer.price.card.template") + ".xlsx"
                };
            }
            else
            {
                // Same filter order as the grid query, but with index 0 and page size
                // int.MaxValue, so all matching rows are exported, not just the visible page.
                var customerRateCards = _customerRateCardService.GetAllCustomerRateCards(
                model.SearchCustomerId, model.SearchTransferTypeId,
                model.SearchTransportDestinationId, model.SearchParentTransportDestinationId,
                model.SearchTransportVehicleCategoryId, model.SearchPriceTypeId,
                model.SearchValidityStartDate, model.SearchValidityEndDate, null,
                model.SearchTransferPriceMin, model.SearchTransferPriceMax,
                model.SearchTransportVehicleTypeId, model.SearchKmRangeFrom,
                model.SearchKmRangeTo, model.SearchCompanyId, model.SearchCityId, null, null, null, false, 0, int.MaxValue, false);
                try
                {
                    var bytes = _exportManager.ExportCustomerRateCardsToXlsx(customerRateCards);

                    return new FileContentResult(bytes, MimeTypeMap.GetMimeType(".xlsx"))
                    {
                        FileDownloadName = _localizationService.GetResource("web.customer.price.cards") + ".xlsx"
                    };
                }
                catch (Exception exc)
                {
                    // On an export error the message is shown on the grid page instead of sending
                    // a file.
                    ErrorNotification(exc);
                    return RedirectToAction("List");
                }
            }           
        }

        /// <summary>
        /// Despite the name, this deletes every card matching the posted search filters, across all
        /// pages, not only rows ticked in the grid.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("delete-selectedAll")]
        [ValidateInput(false)]
        public ActionResult DeleteSelectedAll(CustomerRateCardListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                return AccessDeniedView();
            }

            var customerRateCards = _customerRateCardService.GetAllCustomerRateCards(
                model.SearchCustomerId, model.SearchTransferTypeId,
                model.SearchTransportDestinationId, model.SearchParentTransportDestinationId,
                model.SearchTransportVehicleCategoryId, model.SearchPriceTypeId,
                model.SearchValidityStartDate, model.SearchValidityEndDate, null,
                model.SearchTransferPriceMin, model.SearchTransferPriceMax,
                model.SearchTransportVehicleTypeId, model.SearchKmRangeFrom,
                model.SearchKmRangeTo, model.SearchCompanyId, model.SearchCityId, null, null, null, false, 0, int.MaxValue, false);
            // count and sumTransferPrice add up only the cards whose deletion succeeded, and the
            // total is written to the activity log.
            var count = 0;
            decimal sumTransferPrice = 0;
            try
            {
                foreach (var customerRateCard in customerRateCards)
                {
                    // Each card is deleted in its own try block. A failing card is reported and
                    // skipped, and the loop goes on with the rest.
                    try
                    {
                        _customerRateCardService.DeleteCustomerRateCard(customerRateCard, false);
                        count++;
                        sumTransferPrice += customerRateCard.TransferPrice;
                    }
                    catch(Exception ex)
                    {
                        ErrorNotification(ex.Message);
                        continue;
                    }
                }
                // The log entry is "count,sum": for example, three deleted cards priced 100, 200
                // and 50 give "3,350".
                var entityInfo = string.Join(",", count, sumTransferPrice);
                _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.CustomerRateCard.Delete"), entityInfo);


                return RedirectToAction("List");
            }
            catch (Exception exc)
            {
                ErrorNotification(exc);
                return RedirectToAction("List");
            }
        }

        /// <summary>
        /// Deletes one card from the grid and answers with the refreshed grid page, built from the
        /// same command and filters.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(GridCommand command, CustomerRateCardListModel model, int id)
        {
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCustomerRateCard))
            {
                // A missing or already soft-deleted card only produces a notification; nothing is
                // deleted.
                var entity = _customerRateCardService.GetCustomerRateCardById(id);
                if (entity != null && !entity.IsDeleted)
                {
                    try
                    {
                        // Orders are updated before the card is deleted, while the card still
                        // exists, and the log text is built first from the card's customer and
                        // price.
                        _transportOrderService.UpdateOldTransportOrdersForDeletedCustomRateCard(entity.Id);
                        var entityInfo = string.Join(",", entity.CustomerId, entity.TransferPrice);
                        _customerRateCardService.DeleteCustomerRateCard(entity, false);
                        _userActivityService.InsertActivity(SystemActivityLogTypes.CustomerRateCardDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.CustomerRateCard.Delete"), entityInfo);
                    }
                    catch (Exception ex)
                    {
                        ErrorNotification(ex.Message);
                    }
                }
                else
                {
                    ErrorNotification(_localizationService.GetResource("web.no.customer.rate.card.record.found"));
                }
            }
            // Runs in every case, including a denied permission check; CustomerRateCardList then
            // does its own permission check and returns the access-denied view.
            return CustomerRateCardList(command, model);
        }

    }
}
