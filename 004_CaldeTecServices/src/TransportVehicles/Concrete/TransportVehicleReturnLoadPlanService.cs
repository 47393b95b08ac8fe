using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    /// <summary>
    /// Araç Dönüş Yükü Planı Servisi
    /// </summary>
    public class TransportVehicleReturnLoadPlanService : ITransportVehicleReturnLoadPlanService
    {

        #region Private Fields

        private readonly IRepository<TransportVehicleReturnLoadPlan> _transportVehicleReturnLoadPlanRepository;

        #endregion

        #region Construcor 
        /// <summary>
        /// Araç Dönüş Yükü Planı Servisinin başlangıç kodu
        /// </summary>
        /// <param name="transportVehicleReturnLoadPlanRepository">Araç Dönüş Yükü Planı Veritabanı nesnesi</param>
        public TransportVehicleReturnLoadPlanService(IRepository<TransportVehicleReturnLoadPlan> transportVehicleReturnLoadPlanRepository)
        {
            this._transportVehicleReturnLoadPlanRepository = transportVehicleReturnLoadPlanRepository;
        }
        #endregion

        #region Methods


        public void InsertTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan)
        {
            if (transportVehicleReturnLoadPlan == null)
                throw new ArgumentNullException("transportVehicleReturnLoadPlan");

            _transportVehicleReturnLoadPlanRepository.Insert(transportVehicleReturnLoadPlan);
        }

        /// <summary>
        /// Araç Dönüş Yükü Planı Güncelleme 
        /// </summary>
        /// <param name="transportVehicleReturnLoadPlan">Araç Dönüş Yükü Planı  nesnesi</param>
        public void UpdateTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan)
        {
            if (transportVehicleReturnLoadPlan == null)
                throw new ArgumentNullException("transportVehicleReturnLoadPlan");

            _transportVehicleReturnLoadPlanRepository.Update(transportVehicleReturnLoadPlan);
        }

        /// <summary>
        /// Araç Dönüş Yükü Planı Silme 
        /// </summary>
        /// <param name="transportVehicleReturnLoadPlan">Araç Dönüş Yükü Planı  nesnesi</param>
        public void DeleteTransportVehicleReturnLoadPlan(TransportVehicleReturnLoadPlan transportVehicleReturnLoadPlan)
        {
            if (transportVehicleReturnLoadPlan == null)
                throw new ArgumentNullException("transportVehicleReturnLoadPlan");

            _transportVehicleReturnLoadPlanRepository.Delete(transportVehicleReturnLoadPlan);
        }

        /// <summary>
        /// id'ye göre plan bilgisini alma
        /// </summary>
        /// <param name="transportVehicleReturnLoadPlanId">Araç Dönüş Yükü Planı id'si</param>
        /// <returns>Araç Dönüş Yükü Planı bilgisi</returns>
        public TransportVehicleReturnLoadPlan GetTransportVehicleReturnLoadPlanById(int transportVehicleReturnLoadPlanId)
        {
            if (transportVehicleReturnLoadPlanId <= 0)
                return null;

            return _transportVehicleReturnLoadPlanRepository.GetById(transportVehicleReturnLoadPlanId);
        }

        /// <summary>
        /// Dönüş yükü planları listesi almak için
        /// </summary>
        /// <param name="companyId">Firma ID'si</param>
        /// <param name="transportVehicleId">Nakliyeci araç ID'si</param>
        /// <param name="transportOrderVehicleId">Nakliye siparişindeki araç ID'si</param>
        /// <param name="currentTransportOrderId">Giden yük sipariş ID'si</param>
        /// <param name="returnTransportOrderId">Dönüş yük sipariş ID'si</param>
        /// <param name="availabilityDateTimeFrom">Araç müsaitlik tarihi (başlangıç)</param>
        /// <param name="availabilityDateTimeTo">Araç müsaitlik tarihi (bitiş)</param>
        /// <param name="returnTransportDestinationId">Dönüş nakliye lokasyonu ID'si</param>
        /// <param name="returnLoadAssigned">Dönüş yükü atandı mı</param>
        /// <param name="pageIndex">Sayfa numarası (Opsiyonel)</param>
        /// <param name="pageSize">Eleman sayısı (Opsiyonel)</param>
        /// <returns>Dönüş yükü planları</returns>
        public IPagedList<TransportVehicleReturnLoadPlan> GetAllTransportVehicleReturnLoadPlans(int? companyId = null, int? transportVehicleId = null, int? transportOrderVehicleId = null, int? currentTransportOrderId = null, int? returnTransportOrderId = null, DateTime? availabilityDateTimeFrom = null, DateTime? availabilityDateTimeTo = null, int? returnTransportDestinationId = null, bool? returnLoadAssigned = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Plans whose vehicle is soft-deleted are always left out, whatever filters are
            // passed.
            var query = _transportVehicleReturnLoadPlanRepository.Table.Where(x => x.TransportVehicle.IsDeleted == false);

            // The company filter is applied on every call, not only when companyId has a value, so
            // the outgoing order and the vehicle's order must both belong to that carrier company.
            query = query.Where(x => x.TransportOrderVehicle.IsDeleted == false && x.TransportOrderVehicle.TransportOrder.CarrierCompanyId == companyId);
            query = query.Where(x => x.CurrentTransportOrder.IsDeleted == false && x.CurrentTransportOrder.CarrierCompanyId == companyId);
            // A plan with no return order still passes; a return order that is set must be
            // undeleted and belong to the same carrier company.
            query = query.Where(x => x.ReturnTransportOrderId == null || (x.ReturnTransportOrder.IsDeleted == false && x.ReturnTransportOrder.CarrierCompanyId == companyId));
            // A plan with no return destination passes; a destination that is set must not be
            // deleted.
            query = query.Where(x => x.ReturnTransportDestinationId == null || x.ReturnTransportDestination.IsDeleted == false);

            // Unlike the company filter, the optional id filters below apply only for values
            // greater than zero, so passing 0 gives the same result as passing null.
            if (transportVehicleId.HasValue && transportVehicleId.Value > 0)
                query = query.Where(x => x.TransportVehicleId == transportVehicleId.Value);

            if (transportOrderVehicleId.HasValue && transportOrderVehicleId.Value > 0)
                query = query.Where(x => x.TransportOrderVehicleId == transportOrderVehicleId.Value);

            if (currentTransportOrderId.HasValue && currentTransportOrderId.Value > 0)
                query = query.Where(x => x.CurrentTransportOrderId == currentTransportOrderId.Value);

            if (returnTransportOrderId.HasValue && returnTransportOrderId.Value > 0)
                query = query.Where(x => x.ReturnTransportOrderId == returnTransportOrderId);

            // Both ends of the availability range are inclusive; either end can be given alone for
            // an open range.
            if (availabilityDateTimeFrom.HasValue)
                query = query.Where(x => x.AvailabilityDateTime >= availabilityDateTimeFrom.Value);

            if (availabilityDateTimeTo.HasValue)
                query = query.Where(x => x.AvailabilityDateTime <= availabilityDateTimeTo.Value);

            if (returnTransportDestinationId.HasValue && returnTransportDestinationId.Value > 0)
                query = query.Where(x => x.ReturnTransportDestinationId == returnTransportDestinationId.Value);

            // Null returns plans with and without an assigned return load; true or false keeps
            // only that state.
            if (returnLoadAssigned.HasValue)
                query = query.Where(x => x.ReturnLoadAssigned == returnLoadAssigned.Value);

            // Newest availability first; paging runs after ordering, so page 0 holds the latest
            // plans.
            return new PagedList<TransportVehicleReturnLoadPlan>(query.OrderByDescending(x => x.AvailabilityDateTime), pageIndex, pageSize);
        }
        #endregion

    }
}
