/*
 * Three POST actions of the transport order controller that return JSON scoped to the current
 * user's company. Two of them count orders: each takes the first status flagged as finalized or as
 * vehicle-assigned and returns the TotalCount of the company's orders in that status. The third
 * lets the contractor company of an order queue a UETDS notification. An existing non-deleted
 * queue entry is reset to waiting with the requested process type. Without one, a delete request
 * is queued only when the process type is 2.
 */
using Melritor.Observer;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using TelneRen;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Net.Sockets;
using System.Transactions;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        [HttpPost]
        public ActionResult MyTransportOrdersCompletedDashboard()
        {
            var transportOrderCount = 0;
            // Only the first status flagged as finalized is used, so orders in any other finalized
            // status are not counted.
            var status = _transportOrderStatusService.GetAllTransportOrderStatus(isFinalized: true).FirstOrDefault();

            // TotalCount is the full number of matching orders for the current user's company, not
            // the size of one page.
            transportOrderCount = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId,
                transportOrderStatusId: status.Id).TotalCount;

            return Json(new
            {
                Data = transportOrderCount
            });
        }

        [HttpPost]
        public ActionResult MyTransportOrdersVehicleAssignedDashboard()
        {
            var transportOrderCount = 0;
            // As above, only the first status flagged as vehicle-assigned is counted.
            var status = _transportOrderStatusService.GetAllTransportOrderStatus(isVehicleAssigned: true).FirstOrDefault();

            transportOrderCount = _transportOrderService.GetAllTransportOrders(companyId: _workContext.CurrentUser.CompanyId,
                transportOrderStatusId: status.Id).TotalCount;

            return Json(new
            {
                Data = transportOrderCount
            });
        }

        [HttpPost]
        public ActionResult TransportOrderUETDSUpdate(int id, int _processTypeId)
        {
            bool isSuccess = false;
            // The not-found message is preset and is replaced only on a company mismatch, so it is
            // still returned alongside IsSuccess true.
            string errorMessage = _localizationService.GetResource("Web.TransportOrders.NotFound");

            TransportOrder _transportOrder = _transportOrderService.GetTransportOrderById(id);

            if (_transportOrder != null)
            {

                // Only the contractor company of the order may change its UETDS queue.
                if (_transportOrder.ContractorCompanyId == _workContext.CurrentUser.CompanyId)
                {
                    // Orders dated more than one month back skip all queue work. For example, an
                    // order from 40 days ago changes nothing yet still reports success.
                    if (_transportOrder.TransportOrderDate >= DateTime.Now.AddMonths(-1))
                    {
                        // At most one queue entry per order is touched: the first that is not
                        // deleted.
                        var _uetdsQueue = _uetdsQueryQueueService.Get(a => a.TransportOrderId == _transportOrder.Id && !a.IsDeleted).FirstOrDefault();
                        if (_uetdsQueue != null)
                        {
                            _uetdsQueue.UETDSProcessTypeId = _processTypeId;
                            // The retry counter is reset so the worker retries the reused entry
                            // from zero.
                            _uetdsQueue.RetryNumber = 0;
                            _uetdsQueue.TransportNotificationStatus = TransportNotificationStatus.Waiting;
                            _uetdsQueryQueueService.UpdateUETDSQueryQueue(_uetdsQueue);
                        }
                        else
                        {
                            // With no queue entry, only process type 2 creates one, as a Delete
                            // request. Any other type does nothing.
                            if (2 == _processTypeId)
                            {
                                var lastVehicle = _transportOrder.TransportOrderVehicles.FirstOrDefault(a => a.IsDeleted == false);

                                // The entry belongs to the license-owner company of the first
                                // non-deleted vehicle when that chain is set. Otherwise it falls
                                // back to the carrier company.
                                int companyIdParam = lastVehicle != null && lastVehicle.TransportVehicle.TransportVehicleLicenseOwnerId != null && lastVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId != null
                                    ? Convert.ToInt32(lastVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId)
                                    : _transportOrder.CarrierCompanyId;

                                UETDSQueryQueue createToQueue = new UETDSQueryQueue()
                                {
                                    CompanyId = companyIdParam,
                                    TransportOrderId = _transportOrder.Id,
                                    RetryCount = 3,
                                    CreatedOn = DateTime.Now,
                                    RetryNumber = 0,
                                    UETDSProcessType = UETDProcessType.Delete,
                                    TransportNotificationStatus = TransportNotificationStatus.Waiting
                                };

                                _uetdsQueryQueueService.InsertUETDSQueryQueue(createToQueue);
                            }
                        }
                    }



                    // Success depends only on the company check, not on the date cutoff or on
                    // which queue branch ran.
                    isSuccess = true;
                }
                else
                {
                    errorMessage = _localizationService.GetResource("Web.TransportOrders.ContractorCompany.NotEqual.Current");
                }
            }

            return Json(new
            {
                IsSuccess = isSuccess,
                ErrorMessage = errorMessage
            });
        }
    }
}
