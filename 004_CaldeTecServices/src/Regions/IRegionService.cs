using CaldeTec.Core;
using CaldeTec.Core.Domain.Regions;

namespace CaldeTec.Services.Regions
{
    /// <summary>
    /// Bölge yönetimi
    /// </summary>
    public partial interface IRegionService
    {
        /// <summary>
        /// Bölge kaydeder
        /// </summary>
        /// <param name="regionEntity">Region entity</param>
        void InsertRegion(Region regionEntity);

        /// <summary>
        /// Bölge günceller
        /// </summary>
        /// <param name="regionEntity">Region entity</param>
        void UpdateRegion(Region regionEntity);

        /// <summary>
        /// Bölge siler
        /// </summary>
        /// <param name="regionEntity">Region entity</param>
        void DeleteRegion(Region regionEntity, bool isHardDelete = false);

        /// <summary>
        /// Bölge getirir
        /// </summary>
        /// <param name="regionId">regionId</param>
        Region GetRegionById(int regionId);

        /// <summary>
        /// Bölge listesi getirir
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="countryId">countryId</param>
        /// <param name="cityId">cityId</param>
        /// <param name="townId">townId</param>
        /// <param name="showDeleted">showDeleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<Region> GetAllRegions(
            string name = null,
            int? countryId = null,
            int? cityId = null,
            int? townId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

    }
}
