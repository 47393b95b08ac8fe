/*
 * Declares the company service. Companies and each related record type (transportation licenses,
 * bonuses, carrier vendors, categories, category roles, category licenses, vehicle portfolios and
 * blacklists) get insert, update, delete, lookup by id and a paged filtered search. Every search
 * filter is an optional argument, and paging defaults to pageIndex 0 with pageSize int.MaxValue.
 * Category roles and category licenses can also be deleted by category id.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Companies
{
    public interface ICompanyService
    {
        void InsertCompany(Company company);
        void UpdateCompany(Company company);
        void DeleteCompany(Company company);

        Company GetCompanyById(int companyId);

        /// <summary>
        /// Takes an array of ids and returns a plain list, not a paged result.
        /// </summary>
        IList<Company> GetCompaniesByIds(int[] companyIds);

        /// <summary>
        /// companyStatus is typed as a nullable CompanyStatus, but document approval is filtered by
        /// a raw nullable int id; the two record-update dates form a from/to pair.
        /// </summary>
        IPagedList<Company> GetAllCompanies(int? companyId = null,
        string companyName = null,
        int? companyCategoryId = null,
        int? countryId = null,
        int? cityId = null,
        int? townId = null,
        bool? transportInsuranceEnabled = null,
        string specialPaymentTerms = null,
        string paymentPeriod = null,
        string taxNumber = null,
        DateTime? recordUpdateDateFrom = null, DateTime? recordUpdateDateTo = null,
        int? documentApprovalStatusId = null,
        CompanyStatus? companyStatus = null,
        int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense);

        void UpdateCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense);

        void DeleteCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense);

        CompanyTransportationLicense GetCompanyTransportationLicenseById(int companyTransportationLicenseId);

        /// <summary>
        /// Filters uploader and approver separately, each with its own date pair, and takes the
        /// approval state as a nullable DocumentApprovalStatus.
        /// </summary>
        IPagedList<CompanyTransportationLicense> GetAllCompanyTransportationLicenses(int? companyId = null,
            int? transportationLicenseId = null, int? uploadedByUserId = null,
            DateTime? uploadedDateFrom = null,
            DateTime? uploadedDateTo = null,
            DocumentApprovalStatus? approvalStatus = null,
            int? approvedByUserId = null,
            DateTime? approvedDateFrom = null,
            DateTime? approvedDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyBonus(CompanyBonus companyBonus);

        void UpdateCompanyBonus(CompanyBonus companyBonus);

        /// <summary>
        /// Among the company-related deletes, only this one takes an isHardDelete flag, and it
        /// defaults to false.
        /// </summary>
        void DeleteCompanyBonus(CompanyBonus companyBonus, bool isHardDelete = false);

        CompanyBonus GetCompanyBonusById(int companyBonusId);

        /// <summary>
        /// Bonuses are searched by transport order, not by company. Amount and date each use a
        /// nullable from/to pair, and showDeleted defaults to false.
        /// </summary>
        IPagedList<CompanyBonus> GetAllCompanyBonuses(
            int? transportOrderId = null,
            string description = null,
            decimal? bonusAmountFrom = null, decimal? bonusAmountTo = null,
            DateTime? bonusDateFrom = null, DateTime? bonusDateTo = null,
            bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor);

        void UpdateCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor);

        void DeleteCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor);

        CompanyCarrierVendor GetCompanyCarrierVendorById(int companyCarrierVendorId);

        IPagedList<CompanyCarrierVendor> GetAllCompanyCarrierVendors(int? companyId = null,
        int? carrierCompanyId = null,
        DateTime? portfolioAddDateFrom = null,
        DateTime? portfolioAddDateTo = null,
        int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyCategory(CompanyCategory companyCategory);

        void UpdateCompanyCategory(CompanyCategory companyCategory);

        void DeleteCompanyCategory(CompanyCategory companyCategory);

        CompanyCategory GetCompanyCategoryById(int companyCategoryId);

        /// <summary>
        /// showActive is a plain bool that defaults to true, while the four role flags are nullable
        /// and default to null, so each can be left unset on its own.
        /// </summary>
        IPagedList<CompanyCategory> GetAllCompanyCategories(
            string categoryName = null,
            bool showActive = true,
            bool? isTruckDriver = null,
            bool? isBroker = null,
            bool? isLogisticsCarrier = null,
            bool? isShipper = null,

            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles);
        void UpdateCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles);
        void DeleteCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles);

        /// <summary>
        /// Needs only a category id, so callers can remove a category's role links without passing
        /// each CompanyCategoryRoles entity.
        /// </summary>
        void DeleteCompanyCategoryRolesByCompanyCategoryId(int companyCategoryId);

        CompanyCategoryRoles GetCompanyCategoryRolesById(int companyCategoryRolesId);

        /// <summary>
        /// Filters by category, by user role, or by both; with neither, the call passes only
        /// paging.
        /// </summary>
        IPagedList<CompanyCategoryRoles> GetAllCompanyCategoryRoles(int? companyCategoryId = null, int? userRoleId = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense);
        void UpdateCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense);
        void DeleteCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense);

        /// <summary>
        /// Uses the same category-id form as the role delete above, here for the category's
        /// transportation license links.
        /// </summary>
        void DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId(int companyCategoryId);
        CompanyCategoryTransportationLicense GetCompanyCategoryTransportationLicenseById(int companyCategoryTransportationLicenseId);

        IPagedList<CompanyCategoryTransportationLicense> GetAllCompanyCategoryTransportationLicenses(int? companyCategoryId = null,
            int? transportationLicenseId = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio);

        void UpdateCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio);

        void DeleteCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio);

        CompanyVehiclePortfolio GetCompanyVehiclePortfolioById(int companyVehiclePortfolioId);

        /// <summary>
        /// Follows the same shape as the carrier vendor search: company, the linked item's id, and
        /// a from/to pair for the portfolio add date.
        /// </summary>
        IPagedList<CompanyVehiclePortfolio> GetAllCompanyVehiclePortfolios(int? companyId = null,
            int? transportVehicleId = null,
            DateTime? portfolioAddDateFrom = null,
            DateTime? portfolioAddDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertCompanyBlackList(CompanyBlackList companyBlackList);

        void UpdateCompanyBlackList(CompanyBlackList companyBlackList);

        void DeleteCompanyBlackList(CompanyBlackList companyBlackList);

        CompanyBlackList GetCompanyBlackListById(int companyBlackListId);

        /// <summary>
        /// Blacklist entries can be searched from both sides, blocking and blocked, by user id and
        /// by company id. showOnlyDriver is a plain bool that defaults to false.
        /// </summary>
        IPagedList<CompanyBlackList> GetAllCompanyBlackLists(
        int? blockingUserId = null,
        int? blockedUserId = null,
        int? blockingCompanyId = null,
        int? blockedCompanyId = null,
        string description = null,
        DateTime? blockedDateFrom = null, DateTime? blockedDateTo = null,
        bool showOnlyDriver = false,
        int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
