/*
 * Handles creating, viewing, editing and deleting transport vehicles for the current user's
 * company, behind the ManageTransportVehicles permission. Create and Edit validate the posted
 * model, save the vehicle, and then rebuild its destination rows in a separate service. When a
 * vehicle enters service, leaves service or is deleted,
 * InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount writes one out-of-service record for each
 * remaining day of that month through InsertDailyOutOfService. Each lookup by id also checks that
 * the vehicle's CompanyId matches the current user's company, so one company cannot reach another
 * company's vehicles by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Web.Models.TransportOrders;

using System.Globalization;
using Newtonsoft.Json;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Services.Localization;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        /// <summary>
        /// ParameterBasedOnFormName sets continueNew to true when the "save-new" button posted the
        /// form, and FormValueRequired accepts only posts that carry "save" or "save-new". The
        /// vehicle is inserted first so that its generated Id can be written into the destination
        /// rows that follow.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(TransportVehicleModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                return AccessDeniedView();
            }

            // Plate numbers are unique only within a company, because the lookup is scoped by the
            // current user's CompanyId. A duplicate adds a model-level error, so the form is shown
            // again.
            if (_transportVehicleService.GetTransportVehicleByPlateNumber(model.VehiclePlateNumber, _workContext.CurrentUser.CompanyId.Value) != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicles.Fields.VehiclePlateNumber.Exists"));
            }

            //transport vehicle istenmeyen validatör kontrollerini kaldırmak için eklendi.
            List<string> keyList = new List<string>();
            // The keys are collected into a list first and removed afterwards, because removing
            // entries from ModelState while enumerating it would invalidate the enumerator. This
            // drops every binding error under the CurrentAccountModel prefix, so the only rule
            // left for the account is the Id check below.
            foreach (var key in ModelState)
            {
                if (key.Key.StartsWith("CurrentAccountModel"))
                {
                    keyList.Add(key.Key);
                }
            }
            for (int i = 0; i < keyList.Count; i++)
            {
                ModelState.Remove(keyList[i]);
            }

            // An Id of 0 or less means no current account was picked; this error blocks the save
            // even though the nested validation was cleared.
            if (model.CurrentAccountModel.Id <= 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicles.Fields.CurrentAccountId.Required"));
            }

            if (ModelState.IsValid)
            {
                // For any vehicle type other than 2, any trailer data that was posted is discarded
                // before mapping, so no trailer info is saved for it.
                if (model.TransportVehicleTypeId != 2) //Dorse değilse
                {
                    model.TrailerInfoModel = null;
                }

                TextInfo textInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).TextInfo;

                var transportVehicle = model.ToEntity();
                transportVehicle.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                transportVehicle.AddedByUserId = _workContext.CurrentUser.Id;
                // After this insert, and after the destination rows are written, the
                // out-of-service call backfills the days of the entry month before
                // VehicleEntryDate.
                _transportVehicleService.InsertTransportVehicle(transportVehicle);

                //Ana depoyu da listeye ekliyoruz
                int registeredWarehouseId = model.SelectedRegisteredWarehouseId.Value;
                // The registered warehouse is appended to the destinations only when its id is
                // non-zero and not already selected. For example, a warehouse of 7 with selections
                // [3, 5] becomes [3, 5, 7], while a warehouse of 7 with selections [7, 3] stays
                // the same, so no duplicate row is written.
                if (registeredWarehouseId != 0)
                    if (!model.SelectedTransportDestinationIds.Contains(registeredWarehouseId))
                        model.SelectedTransportDestinationIds.Add(registeredWarehouseId);



                // One destination row is written per selected id, and IsRegisteredWarehouse is
                // true only on the row whose id equals registeredWarehouseId.
                for (int i = 0; i < model.SelectedTransportDestinationIds.Count; i++)
                {
                    _transportVehicleDestinationService.InsertTransportVehicleDestination(new TransportVehicleDestination
                    {
                        TransportVehicleId = transportVehicle.Id,
                        TransportDestinationId = model.SelectedTransportDestinationIds[i],
                        AssignmentDate = DateTime.Now,
                        AssignmentUserId = _workContext.CurrentUser.Id,
                        IsRegisteredWarehouse = registeredWarehouseId == model.SelectedTransportDestinationIds[i] ? true : false
                    });
                }

                //Araç girişe göre o aracı eklenen günden bir önceki güne kadar tüm iş dışı kayıtları atıyoruz.
                InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(transportVehicle, false, _localizationService.GetResource("web.the.vehicle.added"));

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsert.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.TransportVehicles.Insert"), transportVehicle.VehiclePlateNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicles.Insert"));

                // Either choice redirects after the post, so refreshing the page does not submit
                // the form again.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form
            _transportVehicleModelFactory.PrepareTransportVehicleModel(model);
            return View(model);
        }

        /// <summary>
        /// Unlike Edit, this does not check IsDeleted, so deleted vehicles of the same company can
        /// still be viewed.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                return AccessDeniedView();
            }

            var transportVehicle = _transportVehicleService.GetTransportVehicleById(id);
            if (transportVehicle == null || transportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                //No transport vehicle found with the specified id
                return RedirectToAction("List");
            }



            var model = transportVehicle.ToModel();
            _transportVehicleModelFactory.PrepareTransportVehicleModel(model);

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                return AccessDeniedView();
            }

            var transportVehicle = _transportVehicleService.GetTransportVehicleById(id);
            if (transportVehicle == null || transportVehicle.IsDeleted || transportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                //No transport vehicle found with the specified id
                return RedirectToAction("List");
            }

            var model = transportVehicle.ToModel();
            _transportVehicleModelFactory.PrepareTransportVehicleModel(model);
            return View(model);
        }

        /// <summary>
        /// The flow matches Create, but the model is mapped onto the loaded entity, and the
        /// destinations are replaced rather than added to.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(TransportVehicleModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                return AccessDeniedView();
            }

            // Re-fetching by model.Id keeps a posted Id from reaching a deleted vehicle or another
            // company's vehicle; either case redirects to the list.
            TransportVehicle transportVehicle = _transportVehicleService.GetTransportVehicleById(model.Id);

            if (transportVehicle == null || transportVehicle.IsDeleted || transportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                //No transport vehicle found with the specified id
                return RedirectToAction("List");
            }
            // All vehicles are loaded with a page size of int.MaxValue and filtered in memory. The
            // vehicle being edited is excluded, so saving a vehicle with its own unchanged plate
            // does not count as a duplicate.
            if (_transportVehicleService.GetAllTransportVehicles(null, null, null, null, null, null, false, null,null,null, false, 0, int.MaxValue,null).FirstOrDefault(x => x.Id != model.Id && x.CompanyId == _workContext.CurrentUser.CompanyId && x.VehiclePlateNumber == model.VehiclePlateNumber) != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicles.Fields.VehiclePlateNumber.Exists"));
            }

            //transport vehicle istenmeyen validatör kontrollerini kaldırmak için eklendi.
            List<string> keyList = new List<string>();
            // This repeats Create's removal of the CurrentAccountModel errors, for the same
            // reason.
            foreach (var key in ModelState)
            {
                if (key.Key.StartsWith("CurrentAccountModel"))
                {
                    keyList.Add(key.Key);
                }
            }
            for (int i = 0; i < keyList.Count; i++)
            {
                ModelState.Remove(keyList[i]);
            }

            if (model.CurrentAccountModel.Id <= 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicles.Fields.CurrentAccountId.Required"));
            }




            //Araç değiştirilirken guncel kmnin bitmiş tarihli irsaliyedekinden daha küçük olamayacağına dair kontrol
            try
            {

                var VehicleKm = model.VehicleKm;
                // Single expects exactly one order status flagged IsClosed. Any other count
                // throws, and the surrounding catch then skips the whole odometer check.
                var transportOrderStatusClosedIdVal = _transportOrderStatusService.GetAllTransportOrderStatus().Single(a => a.IsClosed == true).Id;
                // The closed orders of the company are sorted by TransportOrderDate, newest first,
                // and the first one with this plate is taken. If none matches, First throws and
                // the catch skips the check, so vehicles with no closed order can be saved at any
                // km.
                var transportOrderClosed = _transportOrderService.GetAllTransportOrders(null, null, transportOrderStatusClosedIdVal, _workContext.CurrentUser.CompanyId, null, null).OrderByDescending(a=> a.TransportOrderDate).First(t => t.PlateNumber == model.VehiclePlateNumber);
                //Aracın daha önce kapanmış haksiye icinde irsaliyesi varsa o irsaliyedeki Aracın Dönuş Km sini alıyor
                var lastClosedWaybillReturnKmOfVehicle = transportOrderClosed != null ? transportOrderClosed.TransportOrderWaybills.First(a => !a.IsDeleted && a.VehicleReturnKM.HasValue && !a.TransportOrderVehicle.IsDeleted).VehicleReturnKM : VehicleKm;
                //Aracın daha önce kapanmış haksiye icinde irsaliyesi varsa o irsaliyedeki Aracın Dönuş Km sinden küçük ise uyarı veriyor.
                if (VehicleKm < lastClosedWaybillReturnKmOfVehicle)
                {
                    // The method returns here directly, after preparing the model again, instead
                    // of falling through to the ModelState.IsValid branch.
                    ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicle.Errors.VehiclesKM.IsNotSmallerThan.Closed.Transport.Order"));
                    _transportVehicleModelFactory.PrepareTransportVehicleModel(model);
                    return View(model);
                }

            }
            catch { }



            //Araç değiştirilirken guncel kmnin bitmiş tarihli irsaliyedekinden daha küçük olamayacağına dair kontrolün sonu

            if (ModelState.IsValid)
            {
                
                TextInfo textInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false).TextInfo;

                // The copy keeps the values from before the edit, because ToEntity writes the
                // posted values into the same tracked instance; the IsActive comparison below
                // depends on it.
                TransportVehicle transportVehicleClone = transportVehicle.Clone(); //Burası eski entity haline dokunmadan gönderebilmek için clonelama
                
                transportVehicle = model.ToEntity(transportVehicle);
                
                // For types other than 2, existing trailer rows are kept but marked inactive
                // instead of being removed.
                if (model.TransportVehicleTypeId != 2 && transportVehicle.TransportVehicleTrailers.Count > 0) //Dorse değilse
                {
                    foreach (TransportVehicleTrailer transportVehicleTrailer in transportVehicle.TransportVehicleTrailers)
                    {
                        transportVehicleTrailer.IsActive = false;
                    }
                }

                // Only a change from active to inactive triggers this. With isDeleted true, the
                // helper starts from VehicleLeaveDate, or from today when it is empty, and fills
                // the rest of that month.
                if ((transportVehicleClone.IsActive == true && transportVehicle.IsActive == false)) //Araç pasif yapılıyor ise
                {
                    //Araç çıkışa çevrilirken aracı çıkardığı bugünden bir sonraki günlere kadar iş dışı eklemek gerekiyor.
                    InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(transportVehicle, true, _localizationService.GetResource("web.the.vehicle.has.been.deactivated"));
                }

                // This update also saves the trailer IsActive flags changed above, since those
                // rows belong to the entity's collection.
                _transportVehicleService.UpdateTransportVehicle(transportVehicle);

                //Araca giden depolar, önce bütün depoları silip sonra yeniden ekliyoruz.
                var transportVehicleDestinations = _transportVehicleDestinationService.GetTransportVehicleDestinations(transportVehicle.Id, null, null);
                // Here the warehouse id only sets the IsRegisteredWarehouse flag on a matching
                // selected id; unlike Create, it is not added to the list.
                int registeredWarehouseId = model.SelectedRegisteredWarehouseId.Value;

                // Every existing destination row is deleted and then re-created from the
                // selection, so AssignmentDate and AssignmentUserId are reset on each save, even
                // for rows that did not change.
                foreach (var transportVehicleDestination in transportVehicleDestinations)
                {
                    _transportVehicleDestinationService.DeleteTransportVehicleDestination(transportVehicleDestination);


                }


                for (int i = 0; i < model.SelectedTransportDestinationIds.Count; i++)
                {
                    _transportVehicleDestinationService.InsertTransportVehicleDestination(new TransportVehicleDestination
                    {
                        TransportVehicleId = transportVehicle.Id,
                        TransportDestinationId = model.SelectedTransportDestinationIds[i],
                        AssignmentDate = DateTime.Now,
                        AssignmentUserId = _workContext.CurrentUser.Id,
                        IsRegisteredWarehouse = registeredWarehouseId == model.SelectedTransportDestinationIds[i] ? true : false
                    });
                }

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleUpdate.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.TransportVehicles.Update"), model.VehiclePlateNumber);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicles.Update"));
                // This returns the same result as Create, so "save-new" after an edit opens an
                // empty create form.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            //If we got this far, something failed, redisplay form
            _transportVehicleModelFactory.PrepareTransportVehicleModel(model);
            return View(model);
        }

        /// <summary>
        /// This returns JSON of the form { success, message } instead of a view. The leave date and
        /// reason are stored on the vehicle before deletion, and the out-of-service fill reads
        /// them.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id, DateTime? VehicleLeaveDate, string LeaveReason)
        {
            var success = false;
            // The message starts as the no-access text, so a failed permission check returns
            // success false with that message without any further branch.
            var message = _localizationService.GetResource("web.common.no.access");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {

                var transportVehicle = _transportVehicleService.GetTransportVehicleById(id);
                if (transportVehicle != null && !transportVehicle.IsDeleted && transportVehicle.CompanyId == _workContext.CurrentUser.CompanyId)
                {
                    try
                    {
                        // The plate is read before deletion so the activity log still has it after
                        // the delete call.
                        string vehiclePlateNumber = transportVehicle.VehiclePlateNumber;
                        //Çıkış gerçekleştirdiğimiz aracın çıkış tarihini ve çıkış nedenini transportVehicle tipi içine atıyoruz.
                        //Ardından bu bilgileri iş dışı günler için eklenecek locale resourcela birleştirip iş dışı eklenecek.
                        transportVehicle.VehicleLeaveDate = VehicleLeaveDate;
                        transportVehicle.LeaveReason = LeaveReason;
                        // VehicleLeaveDate and LeaveReason are set just before this call, so they
                        // travel with the delete.
                        _transportVehicleService.DeleteTransportVehicle(transportVehicle);

                        //Araç çıkışa çevrilirken aracı çıkardığı bugünden bir sonraki günlere kadar iş dışı eklemek gerekiyor.
                        InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(transportVehicle, true, _localizationService.GetResource("web.the.vehicle.has.been.deleted"));

                        // Success is set before the activity log insert, which is still inside the
                        // try. If logging throws, the catch turns the result back into a failure,
                        // even though the vehicle is already deleted.
                        success = true;
                        message = "";
                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleDelete.SystemKeyword,
                           _localizationService.GetResource("ActivityLog.TransportVehicles.Delete"), vehiclePlateNumber);
                    }
                    catch (Exception exc)
                    {
                        success = false;
                        // The exception text goes straight to the client in the JSON message.
                        message = exc.Message;
                    }
                }
                else
                {
                    message = "No transport vehicle found!";
                }
            }

            // This runs on every path, including the permission failure, which keeps its initial
            // message.
            return Json(new { success, message });
        }

        /// <summary>
        /// With isDeleted true, the fill runs forward from the leave date to the end of its month.
        /// With isDeleted false, it runs backward from the entry date to the first of its month.
        /// The day itself is never included, and the fill never crosses into another month.
        /// </summary>
        private void InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(TransportVehicle _transportVehicle,bool isDeleted, string comment)
        {
            // UPDATE = TRUE, INSERT = FALSE
            DateTime? LeaveDate;
            int lastDay;
            if(isDeleted)
            {
                // The time part is stripped so each generated date is a midnight value;
                // InsertDailyOutOfService matches NonWorkingDate by exact equality.
                LeaveDate = _transportVehicle.VehicleLeaveDate.HasValue ? new DateTime(_transportVehicle.VehicleLeaveDate.Value.Year, _transportVehicle.VehicleLeaveDate.Value.Month, _transportVehicle.VehicleLeaveDate.Value.Day) : new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                if(LeaveDate != null)
                {
                    // For example, a leave date of 10 March gives lastDay 31, so days 11 through
                    // 31 are filled, which is 21 records.
                    lastDay = DateTime.DaysInMonth(LeaveDate.Value.Year, LeaveDate.Value.Month);
                    // When the leave date is the last day of its month, for example 30 April,
                    // nothing is inserted.
                    if (LeaveDate.Value.Day < lastDay)
                    {
                        DateTime _workingDate = LeaveDate.Value.AddDays(1);
                        // The counter i only counts the days; the date that is actually written is
                        // _workingDate, which starts one day after the leave date.
                        for (int i = LeaveDate.Value.Day + 1; i <= lastDay; i++)
                        {
                            InsertDailyOutOfService(_transportVehicle, _workingDate, comment);
                            _workingDate = _workingDate.AddDays(1);
                        }
                    }
                }                
            }
            else
            {
                //add = false ise transport vehicle un eklenen girişli tarihi
                LeaveDate = _transportVehicle.VehicleEntryDate;
                // This reads .Value, so an entry date is assumed to be set on this path; the time
                // part is then dropped, as in the leave branch.
                LeaveDate = new DateTime(LeaveDate.Value.Year, LeaveDate.Value.Month, LeaveDate.Value.Day);
                if (LeaveDate != null)
                {
                    // An entry on the 1st of a month writes nothing. An entry on the 5th writes
                    // the 4th, 3rd, 2nd and 1st, walking backward.
                    if (1 < LeaveDate.Value.Day)
                    {
                        DateTime _workingDate = LeaveDate.Value.AddDays(-1);
                        for (int i = LeaveDate.Value.Day - 1; i >= 1; i--)
                        {
                            InsertDailyOutOfService(_transportVehicle, _workingDate, comment);
                            _workingDate = _workingDate.AddDays(-1);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Each call writes at most one record per vehicle per date, so running the fill again for
        /// the same days does not add duplicates.
        /// </summary>
        private void InsertDailyOutOfService(TransportVehicle transportVehicle,DateTime dailyOutOfServiceDay,string comment)
        {
            // The service is queried for the whole day, from midnight to 23:59:59, and the result
            // is then narrowed to an exact NonWorkingDate match. A record stored with a time part
            // inside that day therefore does not count as existing.
            var transportVehicleDailyOutOfService = _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(transportVehicle.Id, null, dailyOutOfServiceDay,dailyOutOfServiceDay.AddDays(1).AddSeconds(-1))
                .FirstOrDefault(x => x.NonWorkingDate == dailyOutOfServiceDay);

            // An existing record for that date is left as it is; its comment and status are not
            // overwritten.
            if (transportVehicleDailyOutOfService == null)
            {
                //ADD NEW transportVehicleDailyOutOfService
                transportVehicleDailyOutOfService = new TransportVehicleDailyOutOfService
                {
                    TransportVehicleId = transportVehicle.Id,
                    NonWorkingDate    = dailyOutOfServiceDay,
                    TransportVehicleStatusId    = 9 , // Diğer Seçeneği (İş dışı nedeni)
                    Comment    = comment,
                    CreatedOn = DateTime.Now,
                    CreatedByUserId = _workContext.CurrentUser.Id,
                };

                // The new record has status 9, the existing "other" reason, and carries the
                // caller's localized comment.
                _transportVehicleDailyOutOfOrderService.InsertTransportVehicleDailyOutOfService(transportVehicleDailyOutOfService);
            }
        }

        /// <summary>
        /// This is a grid delete that returns the refreshed grid data, or plain text when it
        /// refuses the delete. It does not write the daily out-of-service records that DeleteItem
        /// writes.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleDelete(GridCommand command, int id, TransportVehicleListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicles"));
            }

            // Warehouse and region managers are refused even when they hold the
            // ManageTransportVehicles permission.
            if (_workContext.CurrentUser.IsWarehouseManager() || _workContext.CurrentUser.IsRegionManager())
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicles"));
            }

            var transportVehicle = _transportVehicleService.GetTransportVehicleById(id);
            if (transportVehicle == null || transportVehicle.CompanyId != _workContext.CurrentUser.CompanyId)
            {
                return Content(_localizationService.GetResource("Web.TransportVehicles.NotFound"));
            }

            if (transportVehicle != null)
            {
                // A vehicle can be deleted here only after a leave date has been recorded on it;
                // otherwise a warning is returned and nothing is deleted.
                if (transportVehicle.VehicleLeaveDate == null)
                {
                    return Content(_localizationService.GetResource("Web.TransportVehicles.Fields.VehicleLeaveDate.Warning"));
                }
                
            }

            string VehiclePlateNumber = transportVehicle.VehiclePlateNumber;
            // The plate is read before this call so the activity log can still use it.
            _transportVehicleService.DeleteTransportVehicle(transportVehicle);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicles.Delete"), VehiclePlateNumber);

            // The same grid command and list filters are passed on, so the grid reloads with the
            // page and sorting it had before the delete.
            return TransportVehicleList(command, listModel);
        }
    }
}
