using CaldeTec.Core;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Bonus tutarı yönetimi
    /// </summary>
    public partial interface IBonusAmountService
    {
        /// <summary>
        /// Bonus tutarı kaydeder
        /// </summary>
        /// <param name="bonusAmount">BonusAmount entity</param>
        void InsertBonusAmount(BonusAmount bonusAmount);

        /// <summary>
        /// Bonus tutarı listesi kaydeder
        /// </summary>
        /// <param name="bonusAmountList">BonusAmountList entity</param>
        void InsertBonusAmountList(List<BonusAmount> bonusAmountList);

        /// <summary>
        /// Bonus tutarı günceller
        /// </summary>
        /// <param name="bonusAmount">BonusAmount entity</param>
        void UpdateBonusAmount(BonusAmount bonusAmount);

        /// <summary>
        /// Bonus tutarı listesi günceller
        /// </summary>
        /// <param name="bonusAmountList">BonusAmount entity list</param>
        void UpdateBonusAmountList(List<BonusAmount> bonusAmountList);

        /// <summary>
        /// Bonus tutarı siler
        /// </summary>
        /// <param name="bonusAmount">BonusAmount Entity</param>
        void DeleteBonusAmount(BonusAmount bonusAmount);

        /// <summary>
        /// Bonus tutarı getirir
        /// </summary>
        /// <param name="id">id</param>
        BonusAmount GetBonusAmountById(int id);

        /// <summary>
        /// Bonus tutarı getirir
        /// </summary>
        /// <param name="filter">Linq Filter</param>        
        IQueryable<BonusAmount> Get(
            Expression<Func<BonusAmount, bool>> filter = default(Expression<Func<BonusAmount, bool>>));

        /// <summary>
        /// Bonus tutarı listesi getirir
        /// </summary>
        /// <param name="bonusDetailId">bonusDetailId</param>
        /// <param name="expireDateFrom">expireDateFrom</param>
        /// <param name="expireDateTo">expireDateTo</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="isDeleted">isDeleted</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<BonusAmount> GetBonusAmountList(
            int? bonusDetailId = null,
            DateTime? expireDateFrom = null,
            DateTime? expireDateTo = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
