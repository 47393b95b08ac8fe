using CaldeTec.Core;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Bonus yönetimi
    /// </summary>
    public partial interface IBonusService
    {
        /// <summary>
        /// Bonus kaydeder
        /// </summary>
        /// <param name="bonus">Bonus entity</param>
        void InsertBonus(Bonus bonus);

        /// <summary>
        /// Bonus günceller
        /// </summary>
        /// <param name="bonus">Bonus entity</param>
        void UpdateBonus(Bonus bonus);

        /// <summary>
        /// Bonus siler
        /// </summary>
        /// <param name="bonus">Bonus Entity</param>
        void DeleteBonus(Bonus bonus);

        /// <summary>
        /// Bonus getirir
        /// </summary>
        /// <param name="id">id</param>
        Bonus GetBonusById(int id);

        /// <summary>
        /// Bonus getirir
        /// </summary>
        /// <param name="filter">Linq Filter</param>        
        IQueryable<Bonus> Get(
            Expression<Func<Bonus, bool>> filter = default(Expression<Func<Bonus, bool>>));

        /// <summary>
        /// Bonus listesi getirir
        /// </summary>
        /// <param name="transportDestinationId">transportDestinationId</param>
        /// <param name="name">name</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="isDeleted">isDeleted</param>
        /// <param name="expireDateFrom">expireDateFrom</param>
        /// <param name="expireDateTo">expireDateTo</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="startDateValidity">startDateValidity</param>
        /// <param name="endDateValidity">endDateValidity</param>
        /// <param name="showDeleted">showDeleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<Bonus> GetBonusList(
            int? transportDestinationId = null,
            string name = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? expireDateFrom = null,
            DateTime? expireDateTo = null,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            DateTime? startDateValidity = null,
            DateTime? endDateValidity = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
