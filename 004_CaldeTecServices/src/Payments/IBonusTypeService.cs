using CaldeTec.Core;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Bonus türü yönetimi
    /// </summary>
    public partial interface IBonusTypeService
    {
        /// <summary>
        /// Bonus türü kaydeder
        /// </summary>
        /// <param name="bonusType">BonusType entity</param>
        void InsertBonusType(BonusType bonusType);

        /// <summary>
        /// Bonus türü günceller
        /// </summary>
        /// <param name="bonusType">BonusType entity</param>
        void UpdateBonusType(BonusType bonusType);

        /// <summary>
        /// Bonus türü siler
        /// </summary>
        /// <param name="bonusType">BonusType Entity</param>
        void DeleteBonusType(BonusType bonusType);

        /// <summary>
        /// Bonus türü getirir
        /// </summary>
        /// <param name="id">id</param>
        BonusType GetBonusTypeById(int id);

        /// <summary>
        /// Bonus türü getirir
        /// </summary>
        /// <param name="filter">Linq Filter</param>        
        IQueryable<BonusType> Get(
            Expression<Func<BonusType, bool>> filter = default(Expression<Func<BonusType, bool>>));

        /// <summary>
        /// Bonus türü listesi getirir
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="description">description</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="isDeleted">isDeleted</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<BonusType> GetBonusTypeList(
            string name = null,
            string description = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
