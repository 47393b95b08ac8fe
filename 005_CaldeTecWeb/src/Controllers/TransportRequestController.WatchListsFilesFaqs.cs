/*
 * Handles the grid and form actions for a transport request's invitees, watch lists, attached
 * files and FAQ entries. It also has a helper that deletes destination materials together with the
 * loading materials they point to. Mutating grid actions check a permission, change data through
 * the transport request service, write an activity log entry, and then return the matching list
 * action so the grid redraws with current data. Watch list pages come in GET/POST pairs. The GET
 * loads or creates a model and the model factory fills its lookups. The POST saves when model
 * state is valid; otherwise it prepares the model again and redisplays the form. Form pages report
 * failures with an error notification and a redirect. Grid actions return plain localized text or
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;
using System.Web.UI;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportRequests;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportRequestController : BaseSystemController
    {
        #region Helper MVC Actions

        /// <summary>
        /// Deletes the given unloading-side materials, logging each with the destination id, the
        /// destination name and the material description. It then loads and deletes the loading
        /// materials they referenced, and those deletions are not logged. Example: materials
        /// linking to loading ids 8 and 9, plus one with no link, give three logged deletions
        /// followed by deletion of loading materials 8 and 9.
        /// </summary>
        private void DeleteTransportRequestDestinationMaterials(TransportRequestDestination unloadingDestination,
            IList<TransportRequestDestinationMaterial> materials)
        {
            // Linked loading ids are collected from the materials as passed in, before any
            // deletion, and only where a link is set.
            var loadingMaterials = materials.Where(x => x.LoadingTransportRequestDestinationMaterialId.HasValue)
                .Select(x => x.LoadingTransportRequestDestinationMaterialId.Value).ToList();

            foreach (var material in materials)
            {
                _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(material, false);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestDestinationMaterialDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequests.Destinations.Materials.Delete"),
                    unloadingDestination.Id, unloadingDestination.TransportDestination.DestinationName,
                    material.Material.MaterialDescription);
            }

            // The loading materials are fetched fresh by id rather than through navigation
            // properties of the deleted entries.
            var loadingDestinationMaterials =
                _transportRequestDestinationService.GetTransportRequestDestinationMaterialsByIds(
                    loadingMaterials.ToArray());
            if (loadingDestinationMaterials.Count > 0)
            {
                foreach (var loadingMaterial in loadingDestinationMaterials)
                {
                    _transportRequestDestinationService.DeleteTransportRequestDestinationMaterial(loadingMaterial, false);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unlike most actions here, a missing permission throws instead of returning text. The
        /// grid's 1-based page becomes the service's 0-based index.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestInviteeList(GridCommand command, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestInvitees))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestInvitees");
            }

            var invitees = _transportRequestService.GetAllTransportRequestInvitees(null, transportRequestId, null, false, null, null,
                command.Page - 1, command.PageSize);

            var model = new GridModel<TransportRequestInviteeModel>
            {
                Data = invitees.Select(x => x.ToModel<TransportRequestInvitee, TransportRequestInviteeModel>()),
                Total = invitees.TotalCount
            };
            return Json(model);
        }

        /// <summary>
        /// The request is loaded only to supply its number to the log. A missing request or invitee
        /// throws ArgumentNullException, with the localized text as the parameter name.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestInviteeDelete(GridCommand command, int id, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestInvitees))
            {
                throw new UnauthorizedAccessException("ManageTransportRequestInvitees");
            }

            var transportRequest = _transportRequestService.GetTransportRequestById(transportRequestId);
            if (transportRequest == null)
            {
                throw new ArgumentNullException(_localizationService.GetResource("web.no.transport.request.destination.found.with.id"));
            }

            var invitee = _transportRequestService.GetTransportRequestInviteeById(id);
            if (invitee == null)
            {
                throw new ArgumentNullException(_localizationService.GetResource("web.no.transport.request.invitee.found.with.id"));
            }

            // The company name is read before the delete call so the log entry can still include
            // it.
            var inviteeCompanyName = invitee.InvitedCompany.CompanyName;

            _transportRequestService.DeleteTransportRequestInvitee(invitee, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestInviteeDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequests.Invitees.Delete"),
                transportRequest.TransportRequestNumber, inviteeCompanyName);

            return TransportRequestInviteeList(command, transportRequestId);
        }

        /// <summary>
        /// Returns only the page shell. The rows are loaded through
        /// TransportRequestWatchListHelper.
        /// </summary>
        public ActionResult WatchList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            return View();
        }

        /// <summary>
        /// Shows only watch lists of the current user's company, one page at a time.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestWatchListHelper(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestWatchLists"));
            }

            var watchlists = _transportRequestService.GetAllTransportRequestWatchLists(_workContext.CurrentUser.CompanyId, null, null, null, null, null, false, false, command.Page - 1, command.PageSize);

            var model = new GridModel<TransportRequestWatchListModel>
            {
                Data = watchlists.Select(x => x.ToModel<TransportRequestWatchList, TransportRequestWatchListModel>()),
                Total = watchlists.TotalCount
            };
            return Json(model);
        }

        /// <summary>
        /// Deletes only a watch list belonging to the caller's company. A missing watch list and
        /// one from another company both get the same not-found text.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestWatchListDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequestWatchLists"));
            }

            var watchlist = _transportRequestService.GetTransportRequestWatchListById(id);
            if (watchlist != null && watchlist.CompanyId == _workContext.CurrentUser.CompanyId)
            {
                _transportRequestService.DeleteTransportRequestWatchList(watchlist, false);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestWatchListDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestWatchList.Delete"), id);

                return TransportRequestWatchListHelper(command);
            }

            return Content(_localizationService.GetResource("Web.TransportRequests.WatchLists.NotFound"));
        }

        /// <summary>
        /// A soft-deleted watch list is treated as missing and sends the user back to the list
        /// page.
        /// </summary>
        public ActionResult WatchListDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            var watchlist = _transportRequestService.GetTransportRequestWatchListById(id);
            if (watchlist != null && !watchlist.IsDeleted)
            {
                var model = watchlist.ToModel<TransportRequestWatchList, TransportRequestWatchListModel>();
                _transportRequestModelFactory.PrepareTransportRequestWatchListModel(model);

                return View(model);
            }

            ErrorNotification(_localizationService.GetResource("Web.TransportRequests.WatchLists.NotFound"), true);
            return RedirectToAction("WatchList");
        }

        /// <summary>
        /// The empty model still goes through the factory so the form's lookups are filled.
        /// </summary>
        public ActionResult WatchListCreate()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            var model = new TransportRequestWatchListModel();
            _transportRequestModelFactory.PrepareTransportRequestWatchListModel(model);

            return View(model);
        }

        /// <summary>
        /// FormValueRequired selects this action only when the "save" or "save-new" button was
        /// posted. ParameterBasedOnFormName sets continueNew to true when "save-new" was used.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        public ActionResult WatchListCreate(TransportRequestWatchListModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            if (ModelState.IsValid)
            {
                var watchlist = model.ToEntity<TransportRequestWatchListModel, TransportRequestWatchList>();
                // Ownership, author and the deleted flag come from the server, not from the form.
                // CompanyId.Value requires the current user to have a company; otherwise it throws
                // InvalidOperationException.
                watchlist.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                watchlist.AddedByUserId = _workContext.CurrentUser.Id;
                watchlist.IsDeleted = false;

                _transportRequestService.InsertTransportRequestWatchList(watchlist);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestWatchListInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestWatchList.Insert"), watchlist.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequestsWatchList.Insert"), true);

                return continueNew ? RedirectToAction("WatchListCreate") : RedirectToAction("WatchList");
            }

            // Lookups are not posted back, so the model is prepared again before the invalid form
            // is shown.
            _transportRequestModelFactory.PrepareTransportRequestWatchListModel(model);
            return View(model);
        }

        /// <summary>
        /// Loads the watch list for editing. Soft-deleted or missing entries produce an error
        /// notification and a redirect to the list.
        /// </summary>
        public ActionResult WatchListEdit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            var watchlist = _transportRequestService.GetTransportRequestWatchListById(id);
            if (watchlist != null && !watchlist.IsDeleted)
            {
                var model = watchlist.ToModel<TransportRequestWatchList, TransportRequestWatchListModel>();
                _transportRequestModelFactory.PrepareTransportRequestWatchListModel(model);

                return View(model);
            }

            ErrorNotification(_localizationService.GetResource("Web.TransportRequests.WatchLists.NotFound"), true);
            return RedirectToAction("WatchList");
        }

        [HttpPost]
        [FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        public ActionResult WatchListEdit(TransportRequestWatchListModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequestWatchLists))
            {
                return AccessDeniedView();
            }

            // The entity is reloaded by the posted Id and checked against the caller's company
            // before any posted values are applied.
            var watchlist = _transportRequestService.GetTransportRequestWatchListById(model.Id);
            if (watchlist == null || watchlist.IsDeleted || watchlist.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportRequests.WatchLists.NotFound"), true);
                return RedirectToAction("WatchList");
            }

            if (ModelState.IsValid)
            {
                // The posted values are mapped onto the loaded entity, which is then saved. After
                // saving, "save-new" goes to the create page, not back to the edit page.
                watchlist = model.ToEntity(watchlist);
                _transportRequestService.UpdateTransportRequestWatchList(watchlist);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestWatchListUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestWatchList.Update"), model.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportRequestWatchList.Update"), true);

                return continueNew ? RedirectToAction("WatchListCreate") : RedirectToAction("WatchList");
            }

            _transportRequestModelFactory.PrepareTransportRequestWatchListModel(model);
            return View(model);
        }
        #region Files

        /// <summary>
        /// Lists a request's attached files for users with CreateProjectTransportRequest, one page
        /// at a time.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFileList(GridCommand command, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateProjectTransportRequest"));
            }

            var files = _transportRequestService.GetAllTransportRequestFiles(transportRequestId, false, null,
                command.Page - 1, command.PageSize);

            var model = new GridModel<TransportRequestFileModel>
            {
                Data = files.Select(x =>
                {
                    var destinationModel = x.ToModel<TransportRequestFile, TransportRequestFileModel>();
                    // The icon path drops the extension's first character. For example, ".pdf"
                    // becomes \Content\Images\FileExtension\pdf.png.
                    destinationModel.iconPath = $"\\Content\\Images\\FileExtension\\{x.Document.FileExtension.Substring(1)}.png";

                    return destinationModel;
                }),
                Total = files.TotalCount
            };

            return Json(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFileDelete(GridCommand command, int id, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateProjectTransportRequest))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateProjectTransportRequest"));
            }

            var file = _transportRequestService.GetTransportRequestFileById(id);
            // Only files on requests owned by the caller's company can be deleted. Other files are
            // reported as not found.
            if (file == null || file.TransportRequest.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return Content(_localizationService.GetResource("Web.TransportRequests.Files.NotFound"));
            }

            var documentId = file.DocumentId;
            // DeletedByUserId is set on the same entity passed to the delete call. DocumentId was
            // captured beforehand for the log entry.
            file.DeletedByUserId = _workContext.CurrentUser.Id;

            _transportRequestService.DeleteTransportRequestFile(file, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestFileDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportRequestFile.Delete"), documentId);

            return TransportRequestFileList(command, transportRequestId);
        }

        #endregion

        #region Faq

        /// <summary>
        /// FAQs are queried with both the request id and the current user's id. The asker's company
        /// name is always masked, even for admins.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqList(GridCommand command, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }
            var faqs = _transportRequestService.GetAllTransportRequestFaqs(transportRequestId,
                _workContext.CurrentUser.Id, false, null, command.Page - 1, command.PageSize);

            var model = new GridModel<TransportRequestFaqModel>
            {
                Data = faqs.Select(x =>
                {
                    var faqModel = x.ToModel<TransportRequestFaq, TransportRequestFaqModel>();
                    faqModel.AskedByCompanyName = _stringHelper.HideCompanyName(faqModel.AskedByCompanyName);

                    return faqModel;
                }),
                Total = faqs.TotalCount
            };
            return Json(model);
        }

        /// <summary>
        /// Only the question text and last-updated user are copied from the posted model; other
        /// posted fields are ignored.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqUpdate(GridCommand command, TransportRequestFaqModel model, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }

            var faq = _transportRequestService.GetTransportRequestFaqById(model.Id);
            if (faq == null)
            {
                return Content(_localizationService.GetResource("Web.TransportRequestFaq.NotFound"));
            }

            faq.Question = model.Question;
            faq.LastUpdatedByUserId = _workContext.CurrentUser.Id;

            _transportRequestService.UpdateTransportRequestFaq(faq);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestFaqQuestionUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequestFaqQuestion.Update"), faq.TransportRequest.TransportRequestNumber, model.Id);

            return TransportRequestFaqList(command, transportRequestId);
        }

        /// <summary>
        /// Besides the company check, the asker of the question is also allowed to delete.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqDelete(GridCommand command, int id, int transportRequestId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }

            var faq = _transportRequestService.GetTransportRequestFaqById(id);
            if (faq == null)
            {
                return Content(_localizationService.GetResource("Web.TransportRequestFaq.NotFound"));
            }

            // With only the "my" permission, access is denied only when the request belongs to
            // another company and the caller did not ask the question. Either the owning company
            // or the asker may therefore delete.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests) && faq.TransportRequest.CompanyId != _workContext.CurrentUser.CompanyId && faq.AskedByUserId != _workContext.CurrentUser.Id)
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }

            // The request number is read before the delete call so the log entry can still include
            // it.
            var requestNumber = faq.TransportRequest.TransportRequestNumber;

            _transportRequestService.DeleteTransportRequestFaq(faq, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestFaqQuestionDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequestFaqQuestion.Delete"), requestNumber, id);

            return TransportRequestFaqList(command, transportRequestId);
        }

        /// <summary>
        /// The single FAQ is wrapped in a list so the answer grid shows exactly one row with Total
        /// 1. Paging values are ignored.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqAnswerList(GridCommand command, int transportRequestFaqId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }

            var faq = _transportRequestService.GetTransportRequestFaqById(transportRequestFaqId);
            if (faq == null)
            {
                return Content(_localizationService.GetResource("Web.TransportRequests.Faq.NotFound"));
            }

            var faqList = new List<TransportRequestFaq>{ faq };

            var model = new GridModel<TransportRequestFaqModel>
            {
                Data = faqList.Select(x => x.ToModel<TransportRequestFaq, TransportRequestFaqModel>()),
                Total = faqList.Count
            };
            return Json(model);
        }

        /// <summary>
        /// Only Answer and LastUpdatedByUserId change here. AnsweredByUserId and AnsweredDate keep
        /// their current values, unlike the answer-clearing action, which nulls them.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportRequestFaqAnswerUpdate(GridCommand command, TransportRequestFaqModel model, int transportRequestFaqId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportRequests)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageMyTransportRequests))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportRequests"));
            }

            var faq = _transportRequestService.GetTransportRequestFaqById(model.Id);
            if (faq == null)
            {
                return Content(_localizationService.GetResource("Web.TransportRequestFaq.NotFound"));
            }

            faq.Answer = model.Answer;
            faq.LastUpdatedByUserId = _workContext.CurrentUser.Id;

            _transportRequestService.UpdateTransportRequestFaq(faq);

            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportRequestFaqAnswerUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportRequestFaqAnswer.Update"), 
                faq.TransportRequest.TransportRequestNumber, model.Id);

            // The refreshed row comes from the answer-list action using transportRequestFaqId, not
            // model.Id.
            return TransportRequestFaqAnswerList(command, transportRequestFaqId);
        }

        #endregion

        #endregion
    }
}
