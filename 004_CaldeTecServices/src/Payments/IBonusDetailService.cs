using CaldeTec.Core;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Bonus detay yönetimi 
    /// </summary>
    public partial interface IBonusDetailService
    {
        /// <summary>
        /// Bonus detay kaydeder
        /// </summary>
        /// <param name="bonusDetail">BonusDetail entity</param>
        void InsertBonusDetail(BonusDetail bonusDetail);

        /// <summary>
        /// Bonus detay günceller
        /// </summary>
        /// <param name="bonusDetail">BonusDetail entity</param>
        void UpdateBonusDetail(BonusDetail bonusDetail);

        /// <summary>
        /// Bonus detay siler
        /// </summary>
        /// <param name="bonusDetail">BonusDetail Entity</param>
        void DeleteBonusDetail(BonusDetail bonusDetail);

        /// <summary>
        /// Bonus detayı getirir
        /// </summary>
        /// <param name="id">id</param>
        BonusDetail GetBonusDetailById(int id);

        /// <summary>
        /// Bonus detayı getirir
        /// </summary>
        /// <param name="filter">Linq Filter</param>        
        IQueryable<BonusDetail> Get(
            Expression<Func<BonusDetail, bool>> filter = default(Expression<Func<BonusDetail, bool>>));

        /// <summary>
        /// Bonus detayı listesi getirir
        /// </summary>
        /// <param name="bonusTypeId">bonusTypeId</param>
        /// <param name="transportVehicleTypeId">transportVehicleTypeId</param>
        /// <param name="description">Description</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="isDeleted">isDeleted</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<BonusDetail> GetBonusDetailList(
            int? bonusTypeId = null,
            int? transportVehicleTypeId = null,
            string description = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
