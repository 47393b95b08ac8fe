using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Membership;
using System;

namespace CaldeTec.Services.Membership
{
    /// <summary>
    /// Üyelik interface
    /// </summary>
    public partial interface IMembershipService
    {
        /// <summary>
        /// Üyelik paketi kaydeder
        /// </summary>
        /// <param name="membershipPackage">MembershipPackage entity</param>
        void InsertMembershipPackage(MembershipPackage membershipPackage);

        /// <summary>
        /// Üyelik paketini günceller
        /// </summary>
        /// <param name="membershipPackage">MembershipPackage entity</param>
        void UpdateMembershipPackage(MembershipPackage membershipPackage);

        /// <summary>
        /// Üyelik paketi siler
        /// </summary>
        /// <param name="membershipPackage">MembershipPackage entity</param>
        void DeleteMembershipPackage(MembershipPackage membershipPackage);

        /// <summary>
        /// Üyelik paketi getirir
        /// </summary>
        /// <param name="membershipPackageId">membershipPackageId</param>
        MembershipPackage GetMembershipPackageById(int membershipPackageId);

        /// <summary>
        /// Üyelik paketlerini listeler
        /// </summary>
        /// <param name="packageName">packageName</param>
        /// <param name="packageDescription">packageDescription</param>
        /// <param name="packagePriceFrom">packagePriceFrom</param>
        /// <param name="packagePriceTo">packagePriceTo</param>
        /// <param name="priceCurrencyId">priceCurrencyId</param>
        /// <param name="creditsCountFrom">creditsCountFrom</param>
        /// <param name="creditsCountTo">creditsCountTo</param>
        /// <param name="isRecommended">isRecommended</param>
        /// <param name="isSpecialPackage">isSpecialPackage</param>
        /// <param name="showActiveOnly">showActiveOnly</param>
        /// <param name="sortColumn">sortColumn</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>        
        IPagedList<MembershipPackage> GetAllMembershipPackages(string packageName = null, string packageDescription = null, decimal? packagePriceFrom = null,
            decimal? packagePriceTo = null, int? priceCurrencyId = null, int? creditsCountFrom = null, int? creditsCountTo = null, bool? isRecommended = null,
            bool? isSpecialPackage = null, bool showActiveOnly = true, string sortColumn = null,
            int sortDirection = 0, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Önerilen üyelik paketi değistirir
        /// </summary>
        /// <param name="recommendedPackageId">recommendedPackageId</param>
        int SetRecommendedMembershipPackage(int recommendedPackageId);

        /// <summary>
        /// Üyelik kredi takibi kaydeder
        /// </summary>
        /// <param name="userCreditTransaction">UserCreditTransaction entity</param>
        void InsertUserCreditTransaction(UserCreditTransaction userCreditTransaction);

        /// <summary>
        /// Üyelik kredi takibni günceller
        /// </summary>
        /// <param name="userCreditTransaction">UserCreditTransaction entity</param>
        void UpdateUserCreditTransaction(UserCreditTransaction userCreditTransaction);

        /// <summary>
        /// Üyelik kredi takibini siler
        /// </summary>
        /// <param name="userCreditTransaction">UserCreditTransaction entity</param>
        void DeleteUserCreditTransaction(UserCreditTransaction userCreditTransaction, bool isHardDelete = false);

        /// <summary>
        /// Üyelik kredi takibi getirir
        /// </summary>
        /// <param name="userCreditTransactionId">userCreditTransactionId</param>
        UserCreditTransaction GetUserCreditTransactionById(int userCreditTransactionId);

        /// <summary>
        /// Üyelik kredi takibi listeler
        /// </summary>
        /// <param name="userId">userId</param>
        /// <param name="createdOnFrom">createdOnFrom</param>
        /// <param name="createdOnTo">createdOnTo</param>
        /// <param name="description">description</param>
        /// <param name="isApproved">isApproved</param>
        /// <param name="showDeleted">showDeleted</param>
        /// <param name="dateValidUntilFrom">dateValidUntilFrom</param>
        /// <param name="dateValidUntilTo">dateValidUntilTo</param>
        /// <param name="sortColumn">sortColumn</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>        
        IPagedList<UserCreditTransaction> GetAllUserCreditTransactions(int? userId = null, DateTime? createdOnFrom = default, DateTime? createdOnTo = default,
            string description = null, bool? isApproved = null, bool showDeleted = false, DateTime? dateValidUntilFrom = default,
            DateTime? dateValidUntilTo = default, string sortColumn = null,
            int sortDirection = 0, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Firmaya ait üyelik kredi takibi getirir
        /// </summary>
        /// <param name="companyId">companyId</param>
        /// <param name="createdOnFrom">createdOnFrom</param>
        /// <param name="createdOnTo">createdOnTo</param>
        /// <param name="description">description</param>
        /// <param name="isApproved">isApproved</param>
        /// <param name="showDeleted">showDeleted</param>
        /// <param name="dateValidUntilFrom">dateValidUntilFrom</param>
        /// <param name="dateValidUntilTo">dateValidUntilTo</param>
        /// <param name="sortColumn">sortColumn</param>
        /// <param name="sortDirection">sortDirection</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">pageSize</param>        
        IPagedList<UserCreditTransaction> GetAllUserCreditTransactionsByCompany(int companyId, DateTime? createdOnFrom = default, DateTime? createdOnTo = default,
            string description = null, bool? isApproved = null, bool showDeleted = false, DateTime? dateValidUntilFrom = default,
            DateTime? dateValidUntilTo = default, string sortColumn = null,
            int sortDirection = 0, int pageIndex = 0, int pageSize = int.MaxValue);

    }
}
