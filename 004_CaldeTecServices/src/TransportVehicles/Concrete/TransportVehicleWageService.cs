using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Caching;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    /// <summary>
    /// Araç ücret bilgisi servisi
    /// </summary>
    public class TransportVehicleWageService : ITransportVehicleWageService
    {

        #region Constants

        /// <summary>
        /// Id'ye göre ücret Bilgisine göre getir
        /// </summary>
        /// <remarks>
        /// {0} : ücret id'si
        /// </remarks>
        private const string TVW_BY_ID_KEY = "TMS.TransportVehicleWage.id-{0}";

        /// <summary>
        /// Ücret bilgisi silindiğinde ya da güncellendiğinde bellekten temizlenecek anahtar örüntüsü
        /// </summary>
        private const string TVW_PATTERN_KEY = "TMS.TransportVehicleWage.";

        #endregion

        #region Private Fields

        private readonly IRepository<TransportVehicleWage> _transportVehicleWageRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Construcor 
        /// <summary>
        /// Ücret servisinin başlangıç kodu
        /// </summary>
        /// <param name="transportVehicleWageRepository">Ücret Bilgisi Veritabanı nesnesi</param>
        /// <param name="cacheManager">Bellek yönetimi</param>
        public TransportVehicleWageService(IRepository<TransportVehicleWage> transportVehicleWageRepository, ICacheManager cacheManager)
        {
            this._transportVehicleWageRepository = transportVehicleWageRepository;
            this._cacheManager = cacheManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Araç Tipi Ücret Bilgisi Ekleme 
        /// </summary>
        /// <param name="transportVehicleWage">Ücret Bilgi nesnesi</param>
        public void InsertTransportWageInfo(TransportVehicleWage transportVehicleWage)
        {
            if (transportVehicleWage == null)
                throw new ArgumentNullException("transportVehicleWage");

            // Creation time is always set here from local server time, replacing any caller value.
            transportVehicleWage.CreatedOn = DateTime.Now;

            _transportVehicleWageRepository.Insert(transportVehicleWage);

            // Clearing by the shared prefix drops every cached wage entry, including the per-id
            // entries, so later reads load fresh data from the repository.
            _cacheManager.RemoveByPattern(TVW_PATTERN_KEY);
        }

        /// <summary>
        /// Ücret Bilgisini güncelleme
        /// </summary>
        /// <param name="transportVehicleWage">Ücret Bilgi nesnesi</param>
        public void UpdateTransportWageInfo(TransportVehicleWage transportVehicleWage)
        {
            if (transportVehicleWage == null)
                throw new ArgumentNullException("transportVehicleWage");

            // The update time is always set here from local server time before saving.
            transportVehicleWage.UpdatedOn = DateTime.Now;

            _transportVehicleWageRepository.Update(transportVehicleWage);

            _cacheManager.RemoveByPattern(TVW_PATTERN_KEY);
        }

        /// <summary>
        /// Ücret Bilgisini silme
        /// </summary>
        /// <param name="transportVehicleWage">Ücret Bilgi nesnesi</param>
        /// <param name="isHardDelete">isHardDelete: Sert silme işlemi (veritabanından kayıt silinir)</param>
        public void DeleteTransportWageInfo(TransportVehicleWage transportVehicleWage, bool isHardDelete = false)
        {
            if (transportVehicleWage == null)
                throw new ArgumentNullException("transportVehicleWage");

            // Soft delete only flags the record and saves it, so it stays in the table and is
            // hidden from lists unless showDeleted is true.
            if (!isHardDelete)
            {
                transportVehicleWage.IsDeleted = true;
                _transportVehicleWageRepository.Update(transportVehicleWage);
                _cacheManager.RemoveByPattern(TVW_PATTERN_KEY);
            }
            else
            {
                _transportVehicleWageRepository.Delete(transportVehicleWage);
                // Hard delete removes the row and clears every cached wage entry under the shared
                // prefix.
                _cacheManager.RemoveByPattern(TVW_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Araç Tipi Ücret Bilgisi bilgisini alma
        /// </summary>
        /// <param name="transportVehicleWageId">Ücret Bilgisi nesnesi id'si</param>
        /// <returns>Ücret Bilgisi nesnesi</returns>
        public TransportVehicleWage GetTransportVehicleWageById(int transportVehicleWageId)
        {
            // Ids of zero or below return null without touching the cache or the repository.
            if (transportVehicleWageId <= 0)
                return null;

            // The cache key holds the id, e.g. id 42 gives "TMS.TransportVehicleWage.id-42", which
            // starts with the prefix cleared on insert, update and delete.
            string key = string.Format(TVW_BY_ID_KEY, transportVehicleWageId);
            // On a cache miss the repository is read and the result is stored under this key.
            return _cacheManager.Get(key, () => { return _transportVehicleWageRepository.GetById(transportVehicleWageId); });
        }

        /// <summary>
        /// Araç Tipine göre ücret bilgisi alma
        /// </summary>
        /// <param name="transportVehicleTypeId">Araç Tipi Id'si</param>
        /// <param name="regionId">Bölge Id'si</param>
        /// <param name="categoryId">Kategori id'si</param>
        /// <param name="showDeleted">Silinenleri göster</param>
        /// <param name="transportVehicleId">Araç Id'si</param>
        /// <param name="minWage">Alt ücret</param>
        /// <param name="maxWage">Üst ücret</param>
        /// <param name="pageIndex">Sayfa numarası (Opsiyonel)</param>
        /// <param name="pageSize">Eleman sayısı (Opsiyonel)</param>
        /// <param name="plateNumber">Araç plaka no</param>
        /// <returns>Ücret Bilgisi Listesi</returns>
        public IPagedList<TransportVehicleWage> GetAllTransportVehicleWages(int? transportVehicleTypeId = null, int? regionId = null, int? categoryId = null, int? transportVehicleId = null, bool showDeleted = false, decimal? minWage = null, decimal? maxWage = null, int pageIndex = 0, int pageSize = int.MaxValue, string plateNumber = null)
        {
            var query = _transportVehicleWageRepository.Table;

            // Soft-deleted wages are hidden unless showDeleted is true.
            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (transportVehicleId.HasValue)
                query = query.Where(x => x.TransportVehicleId == transportVehicleId);

            if (transportVehicleTypeId.HasValue)
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId);

            if (regionId.HasValue)
                query = query.Where(x => x.RegionId == regionId);

            if (categoryId.HasValue)
                query = query.Where(x => x.TransportVehicleCategoryId == categoryId);

            // Both wage bounds are inclusive and can be given alone.
            if (minWage.HasValue)
                query = query.Where(x => x.Wage >= minWage);

            if (maxWage.HasValue)
                query = query.Where(x => x.Wage <= maxWage);

            // A null or empty plate number skips this filter; otherwise rows whose plate contains
            // the text are kept.
            if (!string.IsNullOrEmpty(plateNumber))
                query = query.Where(x => x.TransportVehicle.VehiclePlateNumber.Contains(plateNumber));

            // Highest id first; the list is not cached, only single lookups by id are.
            return new PagedList<TransportVehicleWage>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);
        }

        #endregion

    }
}
