/*
 * Holds the UETDS transport notification and query queue services, resolved from EngineContext
 * when the observer is constructed. It receives transport order update messages through
 * HandleMessage.
 */
using Melritor.Observer.Abstract;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.UETDS;
using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;

namespace CaldeTec.Web.Infrastructure.Observers
{
    /// <summary>
    /// Taşıma emri güncellendikten sonra sinyal gönderen obsever.
    /// </summary>
    public class TransportOrderEntityUpdatedObserver : IObserver
    {
        #region Alanlar

        private readonly IUETDSTransportNotificationService _uetdsTransportNotificationService;
        private readonly IUETDSQueryQueueService _uetdsQueryQueueService;

        #endregion

        #region Yapıcı metot

        public TransportOrderEntityUpdatedObserver()
        {
            _uetdsTransportNotificationService = EngineContext.Current.Resolve<IUETDSTransportNotificationService>();
            _uetdsQueryQueueService = EngineContext.Current.Resolve<IUETDSQueryQueueService>();
        }

        #endregion

        #region Metotlar

        /// <summary>
        /// Any messages passed in are ignored, so an update adds no UETDS queue row, unlike the
        /// canceled observer.
        /// </summary>
        public void HandleMessage(params object[] messages)
        {
        }
        #endregion
    }
}
