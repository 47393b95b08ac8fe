using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    /// <summary>
    /// Nakliyeci ve Araç Atama İlişkisi Servisi
    /// </summary>
    public class TransportVehicleDestinationService : ITransportVehicleDestinationService
    {

        #region Private Fields

        private readonly IRepository<TransportVehicleDestination> _transportVehicleDestinationRepository;

        #endregion

        #region Construcor 
        /// <summary>
        /// Nakliyeci ve Araç Atama İlişkisi Servisinin başlangıç kodu
        /// </summary>
        /// <param name="transportVehicleDestinationRepository">Nakliyeci ve Araç Atama İlişkisi Veritabanı nesnesi</param>
        public TransportVehicleDestinationService(IRepository<TransportVehicleDestination> transportVehicleDestinationRepository)
        {
            this._transportVehicleDestinationRepository = transportVehicleDestinationRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Stamps the assignment date, then stores the new record.
        /// </summary>
        public void InsertTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination)
        {
            if (transportVehicleDestination == null)
                throw new ArgumentNullException("transportVehicleDestination");

            // The assignment date is always set here from local server time, overwriting any value
            // the caller put on the entity; the list is sorted by it.
            transportVehicleDestination.AssignmentDate = DateTime.Now;

            _transportVehicleDestinationRepository.Insert(transportVehicleDestination);
        }

        public void UpdateTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination)
        {
            if (transportVehicleDestination == null)
                throw new ArgumentNullException("transportVehicleDestination");

            _transportVehicleDestinationRepository.Update(transportVehicleDestination);
        }

        public void DeleteTransportVehicleDestination(TransportVehicleDestination transportVehicleDestination)
        {
            if (transportVehicleDestination == null)
                throw new ArgumentNullException("transportVehicleDestination");

            _transportVehicleDestinationRepository.Delete(transportVehicleDestination);
        }

        /// <summary>
        /// Nakliyeci ve Araç Atama İlişkisi Bilgisini alma
        /// </summary>
        /// <param name="transportVehicleDestinationId">Nakliyeci ve Araç Atama İlişkisi id'si</param>
        /// <returns>Nakliyeci ve Araç Atama İlişkisi Bilgisi</returns>
        public TransportVehicleDestination GetTransportVehicleDestinationById(int transportVehicleDestinationId)
        {
            // Ids of zero or below return null without querying the repository.
            if (transportVehicleDestinationId <= 0)
                return null;

            return _transportVehicleDestinationRepository.GetById(transportVehicleDestinationId);
        }

        /// <summary>
        /// Nakliyeci ve Araç Atama İlişkisi listesi alma
        /// </summary>
        /// <param name="transportVehicleId">Araç Id'si</param>
        /// <param name="transportDestinationId">Nakliyeci Id'si</param>
        /// <param name="assignmentUserId">Atama yapan kullanıcı Id</param>
        /// <param name="pageIndex">Sayfa numarası (Opsiyonel)</param>
        /// <param name="pageSize">Eleman sayısı (Opsiyonel)</param>
        /// <returns></returns>
        public IPagedList<TransportVehicleDestination> GetTransportVehicleDestinations(int? transportVehicleId = null, int? transportDestinationId = null, int? assignmentUserId = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleDestinationRepository.Table;

            // Each filter applies only when given, and filters combine with AND; calling with no
            // filters returns every assignment.
            if (transportVehicleId.HasValue)
                query = query.Where(x => x.TransportVehicleId == transportVehicleId);

            if (transportDestinationId.HasValue)
                query = query.Where(x => x.TransportDestinationId == transportDestinationId);

            if (assignmentUserId.HasValue)
                query = query.Where(x => x.AssignmentUserId == assignmentUserId);

            // Newest assignment first, using the date stamped on insert. With the default page
            // size every match comes back as one page.
            return new PagedList<TransportVehicleDestination>(query.OrderByDescending(x => x.AssignmentDate), pageIndex, pageSize);
        }
        #endregion

    }
}
