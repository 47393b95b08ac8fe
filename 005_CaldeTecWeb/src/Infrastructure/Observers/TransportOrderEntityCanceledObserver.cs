/*
 * Queues a UETDS way-bill cancellation when a transport order is canceled. This happens only if a
 * UETDS transport notification exists for that order and the order date is no more than one month
 * ago. HandleMessage reads the order from the first message. It takes the company that owns the
 * license of the first non-deleted vehicle, or the carrier company if there is none, and inserts a
 * UETDSQueryQueue row with RetryCount 3. The services are resolved again for each message rather
 * than taken from the fields set in the constructor.
 */
using Melritor.Observer.Abstract;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.UETDS;
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;

namespace CaldeTec.Web.Infrastructure.Observers
{
    /// <summary>
    /// Taşıma emri silindikten sonra sinyal gönderen obsever.
    /// </summary>
    public class TransportOrderEntityCanceledObserver : IObserver
    {
        #region Alanlar

        private readonly IUETDSTransportNotificationService _uetdsTransportNotificationService;
        private readonly IUETDSQueryQueueService _uetdsQueryQueueService;

        #endregion

        #region Yapıcı metot

        public TransportOrderEntityCanceledObserver()
        {
            _uetdsTransportNotificationService = EngineContext.Current.Resolve<IUETDSTransportNotificationService>();
            _uetdsQueryQueueService = EngineContext.Current.Resolve<IUETDSQueryQueueService>();
        }

        #endregion

        #region Metotlar

        public void HandleMessage(params object[] messages)
        {
            #region UETDS iptal bildirimi

            // The first message must be the TransportOrder; any other type throws
            // InvalidCastException.
            var _entityAfterNotification = (Core.Domain.TransportOrders.TransportOrder)messages[0];

            // The observer lives as long as the program, while the services it took at the start belong to the
            // request that started it; the services of the request that sends the message serve it instead.
            var _uetdsTransportNotificationService = EngineContext.Current.Resolve<IUETDSTransportNotificationService>();
            var _uetdsQueryQueueService = EngineContext.Current.Resolve<IUETDSQueryQueueService>();

            // An order that was never notified to UETDS has nothing to cancel there, so no queue
            // row is added.
            if (_uetdsTransportNotificationService.Get(x => x.TransportOrderId == _entityAfterNotification.Id).FirstOrDefault() != null)
            {
                //NOT:
                //Eğer taşıma emri oluşturma üzerinden 1 ayı geçmediyse, silinen taşıma emrini UETDS kuyruğuna atılsın ve sorgu ile UETDS'de de silinsin. 

                if (_entityAfterNotification.TransportOrderDate >= DateTime.Now.AddMonths(-1))
                {
                    try
                    {
                        var _transportOrderVehicle = _entityAfterNotification.TransportOrderVehicles.FirstOrDefault(a => !a.IsDeleted);

                        // The license owner's CompanyId is used only when a non-deleted vehicle
                        // exists, its TransportVehicleLicenseOwnerId is set, and the owner has a
                        // CompanyId. Otherwise CarrierCompanyId is used.
                        int _transportVehicleOwnerCompanyId = _transportOrderVehicle != null && _transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwnerId != null && _transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId != null ?
                                                Convert.ToInt32(_transportOrderVehicle.TransportVehicle.TransportVehicleLicenseOwner.CompanyId) :
                                                _entityAfterNotification.CarrierCompanyId;

                        var queryQueue = new UETDSQueryQueue
                        {
                            CompanyId = _transportVehicleOwnerCompanyId,
                            TransportOrderId = _entityAfterNotification.Id,
                            RetryCount = 3,
                            CreatedOn = DateTime.Now,
                            UETDSProcessType = UETDProcessType.CancelingWayBill,
                            TransportNotificationStatus = TransportNotificationStatus.CancelWayBill
                        };

                        _uetdsQueryQueueService.InsertUETDSQueryQueue(queryQueue);

                    }
                    catch (Exception)
                    {
                        // Any failure while choosing the company or inserting the queue row is
                        // rethrown as a generic exception, and the original exception is not kept.
                        throw new Exception("Internal server error.");
                    }
                }

            }

            #endregion
        }

        #endregion
    }
}
