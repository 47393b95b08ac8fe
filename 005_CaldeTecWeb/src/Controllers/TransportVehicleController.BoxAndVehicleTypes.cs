/*
 * Handles the transport-vehicle screen's posts for moving a vehicle to another current account,
 * re-adding a vehicle record, and the grid list, insert, update and delete calls for vehicle types
 * and their box types. Account moves and re-adds do not edit the vehicle in place: they clone the
 * existing record, attach a new current-account link and copy its destinations onto the clone, and
 * a move also deletes the old record first. Every action checks a StandardPermissionProvider
 * permission before reading data, and updates or deletes of types and box types also require the
 * current user to be a system admin. The grid mutators end by returning the matching list action
 * so the Telerik grid reloads its page. Validation failures return plain text content, and an
 * unknown id on update or delete throws ArgumentException.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportVehicles;
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        /// <summary>
        /// Moves a vehicle to another current account by deleting the current record and inserting
        /// a clone linked to accountId. It answers with JSON holding success, a message and the new
        /// record's id, which stays 0 unless the move completes.
        /// </summary>
        [HttpPost]
        public ActionResult ChangeVehicleAccount(int vehicleId, int accountId, int warehouseId,
                                                 DateTime leaveDate, DateTime entryDate, string leaveReason)
        {
            // These defaults describe the unauthorized outcome; each branch below overwrites them
            // only as far as it gets, and the single return at the end sends whatever they hold.
            var resloved = false;
            var responseMessage = _localizationService.GetResource("web.common.no.access");
            var addedVehicleId = 0;
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                var transportVehicle = _transportVehicleService.GetTransportVehicleById(vehicleId);
                // A vehicle that exists but is flagged deleted gets the same not-found message as
                // a missing one.
                if (transportVehicle != null && !transportVehicle.IsDeleted)
                {
                    // eğer araç en son hesabı ile aynı hesapa dönüyorsa
                    var latestCurrentAccount = transportVehicle.TransportVehicleCurrentAccounts.OrderByDescending(a => a.Id).ToList().FirstOrDefault();
                    // The latest link is the one with the highest Id, not the latest
                    // EffectiveDate. When the vehicle has no account links, the null check skips
                    // the duplicate test and the move goes ahead.
                    if (latestCurrentAccount != null && latestCurrentAccount.CurrentAccountId == accountId)
                    {
                        // kaydedilmiş varsayılan kapı varsa
                        var registeredWarehouse = transportVehicle.TransportVehicleDestinations.FirstOrDefault(a => a.IsRegisteredWarehouse);
                        // Only the exact pair of same account and same registered warehouse is
                        // refused. The same account with a different warehouse still passes and
                        // produces a new record registered at the new warehouse.
                        var hasUserRegisteredWarehouse = registeredWarehouse != null && registeredWarehouse.TransportDestinationId == warehouseId;
                        // The early return keeps success false and vehicleId 0, and carries the
                        // warning text as the message.
                        if (hasUserRegisteredWarehouse)
                        {
                            responseMessage = _localizationService.GetResource("web.transportvehicle.changevehicleaccount.warning.msg");
                            return Json(new { success = resloved, responseMessage, vehicleId = addedVehicleId });
                        }
                    }
                    // The catch below only turns an exception's message into the response with
                    // success false; it does not undo calls that already completed before the
                    // throw, such as the delete or the first out-of-service entry.
                    try
                    {
                        var account = _currentAccountService.GetCurrentAccountById(accountId);
                        // The plate is read before the delete so the activity log entry at the end
                        // can still name it.
                        var transportVehiclePlateNumber = transportVehicle.VehiclePlateNumber;
                        // The leave date and reason are set on the old record before it is handed
                        // to DeleteTransportVehicle, so the delete call receives the record
                        // already carrying them. AddVehicleAgainAccount later resets these same
                        // two fields on its clone.
                        transportVehicle.VehicleLeaveDate = leaveDate;
                        transportVehicle.LeaveReason = leaveReason;
                        _transportVehicleService.DeleteTransportVehicle(transportVehicle, false);
                        // This entry is written for the old record with the flag true; after the
                        // insert the same helper is called for the clone with false, so one
                        // account change leaves a pair of entries with different resource texts.
                        InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(transportVehicle, true, _localizationService.GetResource("web.the.vehicle.deleted.current.account.change"));
                        // Only the entry date, the active flag and a new account link are set on
                        // the clone; every other value is whatever Clone returns.
                        var new_transportVehicle = transportVehicle.Clone();

                        //aracın hesap giriş tarihi değiştiyse onuda kaydedelim.					
                        new_transportVehicle.VehicleEntryDate = entryDate;
                        new_transportVehicle.IsActive = true;
                        // EffectiveDate is the user-supplied entry date, while AssignedDate is the
                        // server clock at request time and AssignedUserId is the user performing
                        // the move.
                        new_transportVehicle.TransportVehicleCurrentAccounts.Add(new TransportVehicleCurrentAccount
                        {
                            TransportVehicleId = new_transportVehicle.Id,
                            CurrentAccountId = accountId,
                            EffectiveDate = entryDate,
                            AssignedDate = DateTime.Now,
                            AssignedUserId = _workContext.CurrentUser.Id
                        });
                        // The clone is inserted before any destination rows are written, because
                        // those rows and the returned vehicleId read new_transportVehicle.Id after
                        // this call.
                        _transportVehicleService.InsertTransportVehicle(new_transportVehicle);
                        InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(new_transportVehicle, false, _localizationService.GetResource("web.the.vehicle.readded.current.account.change"));

                        // ayrıca yeniden eklediğimiz için kaydedilen kapısıda varsa bu hesap da kaydedildi olarak atayalım.
                        if (!transportVehicle.TransportVehicleDestinations.Any(x => x.TransportDestinationId == warehouseId))
                        {
                            // A new registered destination is inserted only when the old record
                            // never had the target warehouse. If it did have it, the copy loop
                            // below carries that row over and marks it registered instead, so the
                            // chosen warehouse ends up registered either way.
                            _transportVehicleDestinationService.InsertTransportVehicleDestination(new TransportVehicleDestination()
                            {
                                TransportVehicleId = new_transportVehicle.Id,
                                TransportDestinationId = warehouseId,
                                AssignmentDate = entryDate,
                                AssignmentUserId = _workContext.CurrentUser.Id,
                                IsRegisteredWarehouse = true

                            });
                        }


                        // Copies every destination of the old record onto the new one, using
                        // entryDate as the assignment date and the current user as assigner.
                        // IsRegisteredWarehouse is recomputed, so only rows whose destination
                        // equals warehouseId are registered. Example: old destinations 3
                        // (registered) and 7 with warehouseId 7 give copies 3 unregistered and 7
                        // registered and no extra row; with warehouseId 9, row 9 is inserted
                        // registered above and both 3 and 7 are copied unregistered.
                        foreach (var item in transportVehicle.TransportVehicleDestinations)
                        {
                            var tvd = new TransportVehicleDestination
                            {
                                TransportVehicleId = new_transportVehicle.Id,
                                TransportDestinationId = item.TransportDestinationId,
                                AssignmentDate = entryDate,
                                AssignmentUserId = _workContext.CurrentUser.Id,
                                IsRegisteredWarehouse = item.TransportDestinationId == warehouseId
                            };
                            _transportVehicleDestinationService.InsertTransportVehicleDestination(tvd);
                        }

                        // On success the message is emptied and the inserted clone's id is
                        // returned in vehicleId.
                        resloved = true;
                        responseMessage = "";
                        addedVehicleId = new_transportVehicle.Id;
                        // The activity is logged under the TransportVehicleInsert keyword with the
                        // owner-changed text and the plate captured before the delete.
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsert.SystemKeyword,
                                  _localizationService.GetResource("ActivityLog.TransportVehicles.OwnerChanged"), transportVehiclePlateNumber);
                    }
                    catch (Exception ex)
                    {
                        resloved = false;
                        responseMessage = ex.Message;
                    }
                }
                else
                {
                    responseMessage = _localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound");
                }
            }
            return Json(new { success = resloved, responseMessage, vehicleId = addedVehicleId });
        }
        /// <summary>
        /// Inserts a fresh clone of an existing vehicle record under accountId and returns the same
        /// JSON shape as ChangeVehicleAccount. Unlike that action, it accepts a source flagged
        /// deleted and never deletes or changes the source. It refuses only while some record with
        /// the same plate is active and not deleted.
        /// </summary>
        [HttpPost]
        public ActionResult AddVehicleAgainAccount(int vehicleId, int accountId, int warehouseId,
                                                   DateTime entryDate)
        {
            var resloved = false;
            var responseMessage = _localizationService.GetResource("Web.Common.AccessDenied.Title");
            var addedVehicleId = 0;
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {
                var transportVehicle = _transportVehicleService.GetTransportVehicleById(vehicleId);
                if (transportVehicle != null)
                {
                    var transportVehiclePlateNumber = transportVehicle.VehiclePlateNumber;
                    // The plate query covers every record, the source included, so a source that
                    // is itself active and not deleted blocks its own re-add.
                    var query = _transportVehicleService.Get(a => a.VehiclePlateNumber == transportVehiclePlateNumber && a.IsDeleted == false && a.IsActive == true).ToList();
                    if (query == null || query.Count <= 0)
                    {
                        try
                        {
                            var account = _currentAccountService.GetCurrentAccountById(accountId);

                            // The leave date and reason are cleared on the clone so the new record
                            // does not start with the departure data that ChangeVehicleAccount
                            // writes onto the record it retires.
                            var new_transportVehicle = transportVehicle.Clone();

                            //aracın hesap giriş tarihi değiştiyse onuda kaydedelim.					
                            new_transportVehicle.VehicleEntryDate = entryDate;
                            new_transportVehicle.LeaveReason = "";
                            new_transportVehicle.VehicleLeaveDate = null;
                            new_transportVehicle.IsActive = true;
                            new_transportVehicle.TransportVehicleCurrentAccounts.Add(new TransportVehicleCurrentAccount
                            {
                                TransportVehicleId = new_transportVehicle.Id,
                                CurrentAccountId = accountId,
                                EffectiveDate = entryDate,
                                AssignedDate = DateTime.Now,
                                AssignedUserId = _workContext.CurrentUser.Id
                            });


                            _transportVehicleService.InsertTransportVehicle(new_transportVehicle);
                            // Only one out-of-service entry is written here, with the flag false,
                            // because nothing is deleted on this path.
                            InsertDailyOutOfServiceForDeleteOrChangeCurrentAccount(new_transportVehicle, false, _localizationService.GetResource("web.the.vehicle.deactivated.or.deleted.added.again"));

                            // ayrıca yeniden eklediğimiz için kaydedilen kapısıda varsa bu hesap da kaydedildi olarak atayalım.
                            if (!transportVehicle.TransportVehicleDestinations.Any(x => x.TransportDestinationId == warehouseId))
                            {
                                // The destination handling repeats ChangeVehicleAccount's: the
                                // target warehouse gets a new registered row only if the source
                                // lacked it, and the loop below copies each source destination,
                                // registering only the one that matches warehouseId.
                                _transportVehicleDestinationService.InsertTransportVehicleDestination(new TransportVehicleDestination()
                                {
                                    TransportVehicleId = new_transportVehicle.Id,
                                    TransportDestinationId = warehouseId,
                                    AssignmentDate = entryDate,
                                    AssignmentUserId = _workContext.CurrentUser.Id,
                                    IsRegisteredWarehouse = true

                                });
                            }

                            foreach (var item in transportVehicle.TransportVehicleDestinations)
                            {
                                var tvd = new TransportVehicleDestination
                                {
                                    TransportVehicleId = new_transportVehicle.Id,
                                    TransportDestinationId = item.TransportDestinationId,
                                    AssignmentDate = entryDate,
                                    AssignmentUserId = _workContext.CurrentUser.Id,
                                    IsRegisteredWarehouse = item.TransportDestinationId == warehouseId
                                };
                                _transportVehicleDestinationService.InsertTransportVehicleDestination(tvd);
                            }

                            resloved = true;
                            // Unlike the account change, success here returns the localized
                            // success text instead of an empty message.
                            responseMessage = _localizationService.GetResource("web.common.success");
                            addedVehicleId = new_transportVehicle.Id;
                            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsert.SystemKeyword,
                                      _localizationService.GetResource("ActivityLog.TransportVehicles.AddedAgain"), transportVehiclePlateNumber);

                        }
                        catch (Exception ex)
                        {
                            // As in the account change, a failure after the insert leaves the
                            // already-inserted clone and destination rows in place; only the
                            // response reports the error.
                            resloved = false;
                            responseMessage = ex.Message;
                        }
                    }
                    else
                    {
                        // The refusal puts the plate in parentheses between two localized
                        // sentences.
                        responseMessage = _localizationService.GetResource("web.active.vehicle.record.undeleted.state.this.plate") + " (" + transportVehiclePlateNumber + "). " + _localizationService.GetResource("web.please.check.again");
                    }

                }
                else
                {
                    responseMessage = _localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound");
                }
            }
            return Json(new { success = resloved, responseMessage, vehicleId = addedVehicleId });
        }
        /// <summary>
        /// Returns one page of box types for a vehicle type as Telerik grid JSON. The grid calls it
        /// directly, and the insert, update and delete actions below call it to send back the
        /// refreshed page.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleBoxTypeList(GridCommand command, int transportVehicleTypeId)
        {
            // Without the permission, the grid gets a text reply with the permission name filled
            // into the localized format string.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleBoxTypes))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleBoxTypes"));

            // The grid's page number starts at 1 and is lowered by one for the service's
            // zero-based page index, so page 1 asks for index 0. The insert and update checks
            // below pass 0 with int.MaxValue to get every row.
            var transportVehicleBoxTypeModels = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(
                transportVehicleTypeId, null, false, false, command.Page - 1, command.PageSize);

            // Total comes from the paged result's TotalCount, the count across all pages, which
            // the grid pager needs; Data holds only the current page.
            var gridModel = new GridModel<TransportVehicleBoxTypeModel>
            {
                Data = transportVehicleBoxTypeModels.Select(x =>
                {
                    var model = x.ToModel<TransportVehicleBoxType, TransportVehicleBoxTypeModel>();
                    // IsEditable is set per row only for system admins, matching the admin check
                    // the update and delete actions apply on the server. The projection is lazy
                    // and runs when the JSON result is serialized.
                    if (_workContext.CurrentUser.IsSystemAdmin())
                    {
                        model.IsEditable = true;
                    }
                    return model;
                }),
                Total = transportVehicleBoxTypeModels.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Adds a box type under transportVehicleTypeId unless one with the same name, ignoring
        /// case, already exists for that vehicle type.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleBoxTypeInsert(GridCommand command, int transportVehicleTypeId, TransportVehicleBoxTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleBoxType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleBoxType"));

            // Loads every box type of this vehicle type and compares lowercased names in memory,
            // so "Box A" and "box a" count as duplicates, while the same name under another
            // vehicle type does not.
            var existingTransportVehicleBoxType = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(
                transportVehicleTypeId, null, false, false, 0, int.MaxValue).FirstOrDefault(a =>
                    a.BoxType.ToLower() == model.BoxType.ToLower());

            if (existingTransportVehicleBoxType == null)
            {
                // This branch runs only when no duplicate was found, so
                // existingTransportVehicleBoxType is always null here.
                var transportVehicleBoxType = model.ToEntity(existingTransportVehicleBoxType);

                _transportVehicleTypeService.InsertTransportVehicleBoxType(transportVehicleBoxType);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleBoxTypeInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleBoxType.Insert"), transportVehicleBoxType.BoxType);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicle.BoxType.Created"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicle.BoxType.Fields.BoxType.Exists"));
            }

            // The refreshed list goes through TransportVehicleBoxTypeList, which checks
            // ManageTransportVehicleBoxTypes. A user holding only the create permission gets the
            // box type inserted but receives the no-access text instead of grid data.
            return TransportVehicleBoxTypeList(command, transportVehicleTypeId);
        }

        /// <summary>
        /// Renames a box type after checks in this order: permission, record exists (otherwise
        /// ArgumentException), name unique within the vehicle type excluding itself, and then
        /// system admin.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleBoxTypeUpdate(GridCommand command, int transportVehicleTypeId, TransportVehicleBoxTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleBoxType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleBoxType"));

            var transportVehicleBoxType = _transportVehicleTypeService.GetTransportVehicleBoxTypeById(model.Id);
            if (transportVehicleBoxType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.vehicle.box.type.found.with.id"));

            // Excluding model.Id lets a record keep its own name or change only its letter case.
            // Renaming id 5 from "Box A" to "BOX A" matches no other row and passes.
            var existingBoxType = _transportVehicleTypeService.GetAllTransportVehicleBoxTypes(transportVehicleTypeId, null, false, false, 0, int.MaxValue)
                .FirstOrDefault(x => x.Id != model.Id && x.BoxType.ToLower() == model.BoxType.ToLower());

            if (existingBoxType == null)
            {
                // The admin check comes after the duplicate check, so a non-admin who enters a
                // duplicate name sees the duplicate message rather than the not-editable one.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    transportVehicleBoxType = model.ToEntity(transportVehicleBoxType);

                    _transportVehicleTypeService.UpdateTransportVehicleBoxType(transportVehicleBoxType);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleBoxTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleBoxType.Update"), transportVehicleBoxType.Id, transportVehicleBoxType.BoxType);

                    SuccessNotification(_localizationService.GetResource("Web.TransportVehicle.BoxType.Updated"), true);
                }
                else
                {
                    return Content(_localizationService.GetResource("Web.TransportVehicle.BoxType.NotEditable"));
                }
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicle.BoxType.Fields.BoxType.Exists"));
            }

            // As with insert, the reply is the list page, which applies the
            // ManageTransportVehicleBoxTypes check again.
            return TransportVehicleBoxTypeList(command, transportVehicleTypeId);
        }

        /// <summary>
        /// Deletes a box type; this needs both the delete permission and system admin, and an
        /// unknown id throws ArgumentException before the admin check is reached.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleBoxTypeDelete(GridCommand command, int transportVehicleTypeId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.DeleteTransportVehicleBoxType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "DeleteTransportVehicleBoxType"));

            var transportVehicleBoxType = _transportVehicleTypeService.GetTransportVehicleBoxTypeById(id);
            if (transportVehicleBoxType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.vehicle.box.type.found.with.id"));

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The name is read before the delete call so the activity log entry can include
                // it.
                var transportVehicleBoxTypeName = transportVehicleBoxType.BoxType;
                _transportVehicleTypeService.DeleteTransportVehicleBoxType(transportVehicleBoxType, false);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleBoxTypeDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleBoxType.Delete"), transportVehicleBoxTypeName);
                SuccessNotification(_localizationService.GetResource("Web.TransportVehicle.BoxType.Deleted"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicle.BoxType.NotEditable"));
            }

            return TransportVehicleBoxTypeList(command, transportVehicleTypeId);
        }

        /// <summary>
        /// Renders the vehicle types page; the grid on it loads its rows through
        /// TransportVehicleTypeList.
        /// </summary>
        public ActionResult VehicleTypes()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTypes))
                return AccessDeniedView();

            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleTypeList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTypes))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleTypes"));

            // Paging works as in the box-type list, with the one-based grid page lowered by one.
            // The three null arguments and the two false flags are passed the same way in the
            // insert and update duplicate checks.
            var transportVehicleTypeModels = _transportVehicleTypeService.GetAllTransportVehicleTypes(
                null, null, null, false, false, command.Page - 1, command.PageSize);

            var gridModel = new GridModel<TransportVehicleTypeModel>
            {
                Data = transportVehicleTypeModels.Select(x =>
                {
                    var model = x.ToModel<TransportVehicleType, TransportVehicleTypeModel>();
                    if (_workContext.CurrentUser.IsSystemAdmin())
                    {
                        model.IsEditable = true;
                    }
                    return model;
                }),
                Total = transportVehicleTypeModels.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Adds a vehicle type unless one with the same description, ignoring case, already exists
        /// among all types.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleTypeInsert(GridCommand command, TransportVehicleTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleType"));

            // With a null model description, the null-conditional call makes the right side null,
            // which no lowercased stored description equals. No duplicate is found then, and the
            // insert proceeds.
            var existingTransportVehicleType = _transportVehicleTypeService.GetAllTransportVehicleTypes(
                null, null, null, false, false, 0, int.MaxValue).FirstOrDefault(a =>
                a.VehicleTypeDescription.ToLower() == model.VehicleTypeDescription?.ToLower());

            if (existingTransportVehicleType == null)
            {
                var transportVehicleType = model.ToEntity(existingTransportVehicleType);

                _transportVehicleTypeService.InsertTransportVehicleType(transportVehicleType);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleType.Insert"), transportVehicleType.VehicleTypeDescription);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleType.Created"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription.Exists"));
            }

            // The refreshed page comes from TransportVehicleTypeList, so the caller also needs
            // ManageTransportVehicleTypes to get grid data back.
            return TransportVehicleTypeList(command);
        }

        /// <summary>
        /// Updates a vehicle type with the same order of checks as the box-type update: permission,
        /// existence, description unique excluding its own id, and then system admin.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleTypeUpdate(GridCommand command, TransportVehicleTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.CreateOrUpdateTransportVehicleType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "CreateOrUpdateTransportVehicleType"));

            var transportVehicleType = _transportVehicleTypeService.GetTransportVehicleTypeById(model.Id);
            if (transportVehicleType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.vehicle.type.found.id"));

            // Comparing with x.Id != model.Id lets a type keep its description or change only its
            // letter case without counting as a duplicate of itself.
            var existingType = _transportVehicleTypeService.GetAllTransportVehicleTypes(null, null, null, false, false, 0, int.MaxValue)
                .FirstOrDefault(x => x.Id != model.Id && x.VehicleTypeDescription.ToLower() == model.VehicleTypeDescription?.ToLower());

            if (existingType == null)
            {
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    transportVehicleType = model.ToEntity(transportVehicleType);

                    _transportVehicleTypeService.UpdateTransportVehicleType(transportVehicleType);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleType.Update"), transportVehicleType.Id, transportVehicleType.VehicleTypeDescription);

                    SuccessNotification(_localizationService.GetResource("Web.TransportVehicleType.Updated"), true);
                }
                else
                {
                    return Content(_localizationService.GetResource("Web.TransportVehicleType.NotEditable"));
                }
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicles.Types.Fields.VehicleTypeDescription.Exists"));
            }

            return TransportVehicleTypeList(command);
        }

        /// <summary>
        /// Deletes a vehicle type; this needs the delete permission and system admin, and an
        /// unknown id throws ArgumentException before the admin check.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleTypeDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.DeleteTransportVehicleType))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "DeleteTransportVehicleType"));

            var transportVehicleType = _transportVehicleTypeService.GetTransportVehicleTypeById(id);
            if (transportVehicleType == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.transport.vehicle.type.found.id"));

            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The description is read before the delete call so the activity log entry can
                // name the removed type.
                var transportVehicleTypeName = transportVehicleType.VehicleTypeDescription;
                _transportVehicleTypeService.DeleteTransportVehicleType(transportVehicleType, false);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportVehicleType.Delete"), transportVehicleTypeName);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleType.Deleted"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.TransportVehicleType.NotEditable"));
            }

            return TransportVehicleTypeList(command);
        }
    }
}
