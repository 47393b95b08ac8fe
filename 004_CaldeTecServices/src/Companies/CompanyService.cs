/*
 * Provides create, update, delete and query operations for companies and eight related record
 * kinds: transportation licenses, bonuses, carrier vendors, categories, category roles, category
 * license requirements, vehicle portfolios and blacklist entries. Each kind uses its own
 * repository. For companies, bonuses, carrier vendors, categories and vehicle portfolios, a write
 * is followed by clearing that kind's cached entries by key prefix and then publishing an insert,
 * update or delete event. Every list method starts from its repository table, stacks only the
 * filters that were supplied, orders the query and wraps it in a paged list. The two bulk deletes
 * by category id call a stored procedure when settings and the data provider allow it, and
 * otherwise delete row by row through the repository.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Data;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Companies
{
    /// <summary>
    /// Implements ICompanyService and keeps no mutable state beyond the injected services, so every
    /// call works only through the repositories, cache, event publisher and database context passed
    /// to the constructor.
    /// </summary>
    public class CompanyService : ICompanyService
    {
        #region Constants
        /// <summary>
        /// Format for the per-record company cache key. For id 42, string.Format yields
        /// "TMS.Company.id-42", which begins with COMPANY_PATTERN_KEY, so a prefix clear with that
        /// pattern reaches it.
        /// </summary>
        private const string COMPANY_BY_ID_KEY = "TMS.Company.id-{0}";
        /// <summary>
        /// The trailing dot keeps prefixes apart. "TMS.CompanyBonus.id-7" does not start with
        /// "TMS.Company." because the character after "Company" is "B", so clearing company entries
        /// leaves bonus, carrier vendor, category and portfolio entries in place.
        /// </summary>
        private const string COMPANY_PATTERN_KEY = "TMS.Company.";

        /// <summary>
        /// Same scheme for bonuses: id 7 gives "TMS.CompanyBonus.id-7", which any bonus insert,
        /// update or delete clears through COMPANY_BONUS_PATTERN_KEY.
        /// </summary>
        private const string COMPANY_BONUS_BY_ID_KEY = "TMS.CompanyBonus.id-{0}";
        private const string COMPANY_BONUS_PATTERN_KEY = "TMS.CompanyBonus.";

        /// <summary>
        /// Carrier vendor keys follow the same format-plus-prefix pairing; id 3 gives
        /// "TMS.CompanyCarrierVendor.id-3".
        /// </summary>
        private const string COMPANY_CARRIER_VENDOR_BY_ID_KEY = "TMS.CompanyCarrierVendor.id-{0}";
        private const string COMPANY_CARRIER_VENDOR_PATTERN_KEY = "TMS.CompanyCarrierVendor.";

        /// <summary>
        /// Category keys use the same pairing, so only category writes clear cached category reads.
        /// </summary>
        private const string COMPANY_CATEGORY_BY_ID_KEY = "TMS.CompanyCategory.id-{0}";
        private const string COMPANY_CATEGORY_PATTERN_KEY = "TMS.CompanyCategory.";

        /// <summary>
        /// Vehicle portfolio keys follow the same pattern and are cleared by every portfolio
        /// insert, update and delete.
        /// </summary>
        private const string COMPANY_VEHICLE_PORTFOLIO_BY_ID_KEY = "TMS.CompanyVehiclePortfolio.id-{0}";
        private const string COMPANY_VEHICLE_PORTFOLIO_PATTERN_KEY = "TMS.CompanyVehiclePortfolio.";
        #endregion

        #region Fields

        /// <summary>
        /// One repository per entity kind. Each region below reads and writes only its own
        /// repository, apart from list queries that reach related records through navigation
        /// properties.
        /// </summary>
        private readonly IRepository<Company> _companyRepository;
        private readonly IRepository<CompanyTransportationLicense> _companyTransportationLicenseRepository;
        private readonly IRepository<CompanyBonus> _companyBonusRepository;
        private readonly IRepository<CompanyCarrierVendor> _companyCarrierVendorRepository;
        private readonly IRepository<CompanyCategory> _companyCategoryRepository;
        private readonly IRepository<CompanyCategoryRoles> _companyCategoryRolesRepository;
        private readonly IRepository<CompanyCategoryTransportationLicense> _companyCategoryTransportationLicenseRepository;
        private readonly IRepository<CompanyVehiclePortfolio> _companyVehiclePortfolioRepository;
        private readonly IRepository<CompanyBlackList> _companyBlackListRepository;
        /// <summary>
        /// Used only by the company, bonus, carrier vendor, category and vehicle portfolio regions.
        /// License, category role, category license and blacklist records are read and written
        /// without touching the cache.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Notified after writes in the five cached regions and in the blacklist region. The
        /// license, category role and category license regions publish nothing.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;
        /// <summary>
        /// Together with _dbContext and _commonSettings, serves only the two bulk-delete methods,
        /// which use them to decide whether to run a stored procedure and to build its parameter.
        /// </summary>
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;
        private readonly CommonSettings _commonSettings;


        #endregion

        #region Ctor

        /// <summary>
        /// Only stores the injected services. It performs no null checks, so a missing dependency
        /// shows up at the first method that uses it.
        /// </summary>
        public CompanyService(IRepository<Company> companyRepository,
            IRepository<CompanyTransportationLicense> companyTransportationLicenseRepository,
            IRepository<CompanyBonus> companyBonusRepository,
            IRepository<CompanyCarrierVendor> companyCarrierVendorRepository,
            IRepository<CompanyCategory> companyCategoryRepository,
            IRepository<CompanyCategoryRoles> companyCategoryRolesRepository,
            IRepository<CompanyCategoryTransportationLicense> companyCategoryTransportationLicenseRepository,
            IRepository<CompanyVehiclePortfolio> companyVehiclePortfolioRepository,
            IRepository<CompanyBlackList> companyBlackListRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher,
            IDataProvider dataProvider,
            IDbContext dbContext,
            CommonSettings commonSettings)
        {
            _companyRepository = companyRepository;
            _companyTransportationLicenseRepository = companyTransportationLicenseRepository;
            _companyBonusRepository = companyBonusRepository;
            _companyCarrierVendorRepository = companyCarrierVendorRepository;
            _companyCategoryRepository = companyCategoryRepository;
            _companyCategoryRolesRepository = companyCategoryRolesRepository;
            _companyCategoryTransportationLicenseRepository = companyCategoryTransportationLicenseRepository;
            _companyVehiclePortfolioRepository = companyVehiclePortfolioRepository;
            _companyBlackListRepository = companyBlackListRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
            _commonSettings = commonSettings;
        }

        #endregion

        #region Methods

        #region Company

        /// <summary>
        /// Stamps the date, inserts, clears company cache entries and then publishes the event. If
        /// the insert throws, the cache is left as it is and no event is raised.
        /// </summary>
        public void InsertCompany(Company company)
        {
            if (company == null)
            {
                throw new ArgumentNullException("company");
            }

            // Stamped here rather than by the caller, so the date-range filters in GetAllCompanies
            // reflect when the row was written. The value is local server time from DateTime.Now.
            company.RecordUpdateDate = DateTime.Now;
            _companyRepository.Insert(company);

            // Clearing after the write stops a by-id read made earlier from serving the old cached
            // object. It clears every company entry, not just this id.
            _cacheManager.RemoveByPattern(COMPANY_PATTERN_KEY);
            _eventPublisher.EntityInserted(company);
        }

        /// <summary>
        /// Overwrites any RecordUpdateDate the caller set, so the stored value is always the time
        /// of this update. The cache is then cleared and the event published, in the same order as
        /// the insert.
        /// </summary>
        public void UpdateCompany(Company company)
        {
            if (company == null)
            {
                throw new ArgumentNullException("company");
            }

            company.RecordUpdateDate = DateTime.Now;
            _companyRepository.Update(company);

            _cacheManager.RemoveByPattern(COMPANY_PATTERN_KEY);
            _eventPublisher.EntityUpdated(company);
        }

        /// <summary>
        /// Physically deletes the row, unlike the default soft delete used for bonuses.
        /// </summary>
        public void DeleteCompany(Company company)
        {
            if (company == null)
            {
                throw new ArgumentNullException("company");
            }

            _companyRepository.Delete(company);

            _cacheManager.RemoveByPattern(COMPANY_PATTERN_KEY);
            _eventPublisher.EntityDeleted(company);
        }

        /// <summary>
        /// Ids of zero or below return null without touching the cache or repository. Otherwise the
        /// cache is asked for the key built from the id, and the lambda runs on a miss to load the
        /// entity from the repository.
        /// </summary>
        public Company GetCompanyById(int companyId)
        {
            if (companyId <= 0)
            {
                return null;
            }

            // For companyId 42 this builds "TMS.Company.id-42", the key that InsertCompany,
            // UpdateCompany and DeleteCompany clear through the shared prefix.
            string key = string.Format(COMPANY_BY_ID_KEY, companyId);
            return _cacheManager.Get(key, () =>
            {
                return _companyRepository.GetById(companyId);
            });
        }

        /// <summary>
        /// Bypasses the cache and queries the table directly. A null or empty array yields a new
        /// empty list rather than null. Ids are matched with Contains, so duplicate ids return each
        /// company once and unknown ids are simply absent. Results are sorted by CompanyName, not
        /// by the order of the input array.
        /// </summary>
        public IList<Company> GetCompaniesByIds(int[] companyIds)
        {
            if (companyIds == null || companyIds.Length == 0)
            {
                return new List<Company>();
            }

            return _companyRepository.Table
                .Where(x => companyIds.Contains(x.Id))
                .OrderBy(x => x.CompanyName)
                .ToList();
        }

        /// <summary>
        /// Builds a filtered query over companies, ordered by name, and wraps it in a paged list.
        /// Id filters apply only when above zero, string filters only when non-blank, and date,
        /// boolean and status filters whenever they have a value. With the defaults pageIndex 0 and
        /// pageSize Int32.MaxValue, the first page has no practical size limit.
        /// </summary>
        public IPagedList<Company> GetAllCompanies(int? companyId = null, string companyName = null,
            int? companyCategoryId = null, int? countryId = null, int? cityId = null, int? townId = null,
            bool? transportInsuranceEnabled = null, string specialPaymentTerms = null, string paymentPeriod = null,
            string taxNumber = null, DateTime? recordUpdateDateFrom = null, DateTime? recordUpdateDateTo = null, int? documentApprovalStatusId = null,
            CompanyStatus? companyStatus = null, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyRepository.Table;

            // A positive companyId overrides every other filter because the else branch is
            // skipped. Passing companyId 5 with companyName "X" returns company 5 whatever its
            // name is.
            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.Id == companyId.Value);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(companyName))
                {
                    // Substring match, so "Trans" matches any name that contains it. The payment
                    // terms, payment period and tax number filters below work the same way.
                    query = query.Where(x => x.CompanyName.Contains(companyName));
                }

                if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
                {
                    query = query.Where(x => x.CompanyCategoryId == companyCategoryId.Value);
                }

                if (countryId.HasValue && countryId.Value > 0)
                {
                    query = query.Where(x => x.CountryId == countryId);
                }

                if (cityId.HasValue && cityId.Value > 0)
                {
                    query = query.Where(x => x.CityId == cityId);
                }

                if (townId.HasValue && townId.Value > 0)
                {
                    query = query.Where(x => x.TownId == townId);
                }

                // Applied for either boolean value, so passing false returns only companies
                // without transport insurance rather than ignoring the filter.
                if (transportInsuranceEnabled.HasValue)
                {
                    query = query.Where(x => x.TransportInsuranceEnabled == transportInsuranceEnabled.Value);
                }

                if (!string.IsNullOrWhiteSpace(specialPaymentTerms))
                {
                    query = query.Where(x => x.SpecialPaymentTerms.Contains(specialPaymentTerms));
                }

                if (!string.IsNullOrWhiteSpace(paymentPeriod))
                {
                    query = query.Where(x => x.PaymentPeriod.Contains(paymentPeriod));
                }

                if (!string.IsNullOrWhiteSpace(taxNumber))
                {
                    query = query.Where(x => x.TaxNumber.Contains(taxNumber));
                }

                // Both date bounds are inclusive, and giving only one leaves the other side open.
                if (recordUpdateDateFrom.HasValue)
                {
                    query = query.Where(x => x.RecordUpdateDate >= recordUpdateDateFrom);
                }

                if (recordUpdateDateTo.HasValue)
                {
                    query = query.Where(x => x.RecordUpdateDate <= recordUpdateDateTo);
                }

                // The null check and HasValue test the same condition. The enum is cast to int to
                // compare against the stored CompanyStatusId.
                if (companyStatus != null && companyStatus.HasValue)
                {
                    query = query.Where(x => x.CompanyStatusId == (int)companyStatus);
                }

                // UploadPending gets a different test from every other approval status: it
                // compares how many license rows a company has, rather than looking at their
                // statuses.
                if (documentApprovalStatusId != null && documentApprovalStatusId.HasValue)
                {
                    if (documentApprovalStatusId.Value != (int)DocumentApprovalStatus.UploadPending)
                    {
                        // Keeps a company when at least one of its license rows has the requested
                        // approval status. One matching row out of three is enough.
                        query = query.Where(x => x.CompanyTransportationLicenses.Where(y => y.ApprovalStatusId == documentApprovalStatusId.Value).Count() > 0);
                    }
                    else //if documentApprovalStatusId = 40, RequestForApprovalRequired
                    {
                        // Keeps companies with fewer license rows than their category lists as
                        // required licenses. With a category that requires 3 licenses, a company
                        // holding 2 rows is kept, while one holding 3 rows is dropped whatever
                        // their statuses are.
                        query = query.Where(x => x.CompanyTransportationLicenses.Count < x.CompanyCategory.CompanyCategoryTransportationLicenses.Count);
                    }
                }
            }

            // Ordering is applied after all filters, so page boundaries follow company name order
            // over the filtered set only.
            return new PagedList<Company>(query.OrderBy(x => x.CompanyName), pageIndex, pageSize);
        }

        #endregion

        #region Company License

        /// <summary>
        /// Writes go straight to the repository. License records are not cached and publish no
        /// events, which holds for the update and delete below as well.
        /// </summary>
        public void InsertCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense)
        {
            if (companyTransportationLicense == null)
            {
                throw new ArgumentNullException("companyTransportationLicense");
            }

            _companyTransportationLicenseRepository.Insert(companyTransportationLicense);
        }

        public void UpdateCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense)
        {
            if (companyTransportationLicense == null)
            {
                throw new ArgumentNullException("companyTransportationLicense");
            }

            _companyTransportationLicenseRepository.Update(companyTransportationLicense);
        }

        public void DeleteCompanyTransportationLicense(CompanyTransportationLicense companyTransportationLicense)
        {
            if (companyTransportationLicense == null)
            {
                throw new ArgumentNullException("companyTransportationLicense");
            }

            _companyTransportationLicenseRepository.Delete(companyTransportationLicense);
        }

        /// <summary>
        /// Reads straight from the repository with no caching. Ids of zero or below return null.
        /// </summary>
        public CompanyTransportationLicense GetCompanyTransportationLicenseById(int companyTransportationLicenseId)
        {
            if (companyTransportationLicenseId <= 0)
            {
                return null;
            }

            return _companyTransportationLicenseRepository.GetById(companyTransportationLicenseId);
        }

        /// <summary>
        /// Starts from licenses whose TransportationLicense is active, so records tied to an
        /// inactive license never appear, whatever filters are passed. Each further filter is
        /// optional and is combined with AND, and the date pairs are inclusive bounds.
        /// </summary>
        public IPagedList<CompanyTransportationLicense> GetAllCompanyTransportationLicenses(int? companyId = null,
            int? transportationLicenseId = null, int? uploadedByUserId = null, DateTime? uploadedDateFrom = null, DateTime? uploadedDateTo = null,
            DocumentApprovalStatus? approvalStatus = null, int? approvedByUserId = null, DateTime? approvedDateFrom = null, DateTime? approvedDateTo = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyTransportationLicenseRepository.Table.Where(x => x.TransportationLicense.IsActive == true);

            // The enum is cast to its int value to match ApprovalStatusId.
            if (approvalStatus != null && approvalStatus.HasValue)
            {
                query = query.Where(x => x.ApprovalStatusId == (int)approvalStatus);
            }

            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (transportationLicenseId.HasValue && transportationLicenseId.Value > 0)
            {
                query = query.Where(x => x.TransportationLicenseId == transportationLicenseId.Value);
            }

            // Uploader and approver ids, like the other ids here, filter only when above zero.
            if (uploadedByUserId != null && uploadedByUserId.HasValue && uploadedByUserId.Value > 0)
            {
                query = query.Where(x => x.UploadedByUserId == uploadedByUserId.Value);
            }

            if (uploadedDateFrom != null && uploadedDateFrom.HasValue)
            {
                query = query.Where(x => x.UploadedDate >= uploadedDateFrom);
            }

            if (uploadedDateTo != null && uploadedDateTo.HasValue)
            {
                query = query.Where(x => x.UploadedDate <= uploadedDateTo);
            }

            if (approvedByUserId != null && approvedByUserId.HasValue && approvedByUserId.Value > 0)
            {
                query = query.Where(x => x.ApprovedByUserId == approvedByUserId);
            }

            if (approvedDateFrom != null && approvedDateFrom.HasValue)
            {
                query = query.Where(x => x.ApprovedDate >= approvedDateFrom);
            }

            if (approvedDateTo != null && approvedDateTo.HasValue)
            {
                query = query.Where(x => x.ApprovedDate <= approvedDateTo);
            }

            // Ordered by UploadedDate descending, so the most recent uploads head the list.
            return new PagedList<CompanyTransportationLicense>(query.OrderByDescending(x => x.UploadedDate), pageIndex, pageSize);
        }

        #endregion

        #region Company Bonus

        /// <summary>
        /// Bonuses get no date stamp on insert, unlike companies and portfolios, so BonusDate comes
        /// entirely from the caller.
        /// </summary>
        public void InsertCompanyBonus(CompanyBonus companyBonus)
        {
            if (companyBonus == null)
            {
                throw new ArgumentNullException("companyBonus");
            }

            _companyBonusRepository.Insert(companyBonus);

            _cacheManager.RemoveByPattern(COMPANY_BONUS_PATTERN_KEY);
            _eventPublisher.EntityInserted(companyBonus);
        }

        public void UpdateCompanyBonus(CompanyBonus companyBonus)
        {
            if (companyBonus == null)
            {
                throw new ArgumentNullException("companyBonus");
            }

            _companyBonusRepository.Update(companyBonus);

            _cacheManager.RemoveByPattern(COMPANY_BONUS_PATTERN_KEY);
            _eventPublisher.EntityUpdated(companyBonus);
        }

        /// <summary>
        /// Soft delete by default: sets IsDeleted and updates the row, which hides it from
        /// GetAllCompanyBonuses unless showDeleted is true. Passing isHardDelete true removes the
        /// row and, only in that case, publishes EntityDeleted. The soft path publishes no event.
        /// </summary>
        public void DeleteCompanyBonus(CompanyBonus companyBonus, bool isHardDelete = false)
        {
            if (companyBonus == null)
            {
                throw new ArgumentNullException("companyBonus");
            }

            if (!isHardDelete)
            {
                companyBonus.IsDeleted = true;
                _companyBonusRepository.Update(companyBonus);
            }
            else
            {
                _companyBonusRepository.Delete(companyBonus);
                
                _eventPublisher.EntityDeleted(companyBonus);
            }

            // Runs after either branch, so a cached by-id copy does not keep showing the bonus
            // with IsDeleted still false.
            _cacheManager.RemoveByPattern(COMPANY_BONUS_PATTERN_KEY);
        }

        /// <summary>
        /// The by-id load does not look at IsDeleted, so a soft-deleted bonus is still returned,
        /// with the flag set.
        /// </summary>
        public CompanyBonus GetCompanyBonusById(int companyBonusId)
        {
            if (companyBonusId <= 0)
            {
                return null;
            }

            // For companyBonusId 7 the key is "TMS.CompanyBonus.id-7", which every bonus write
            // clears through COMPANY_BONUS_PATTERN_KEY.
            string key = string.Format(COMPANY_BONUS_BY_ID_KEY, companyBonusId);
            return _cacheManager.Get(key, () =>
            {
                return _companyBonusRepository.GetById(companyBonusId);
            });
        }

        /// <summary>
        /// Soft-deleted bonuses are excluded by default. Setting showDeleted to true returns both
        /// deleted and live bonuses, not deleted ones only. Amount and date bounds are inclusive,
        /// and results come newest BonusDate first.
        /// </summary>
        public IPagedList<CompanyBonus> GetAllCompanyBonuses(int? transportOrderId = null, string description = null,
            decimal? bonusAmountFrom = null, decimal? bonusAmountTo = null, DateTime? bonusDateFrom = null, DateTime? bonusDateTo = null,
            bool showDeleted = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyBonusRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (transportOrderId != null && transportOrderId.HasValue && transportOrderId.Value > 0)
            {
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.Contains(description));
            }

            if (bonusAmountFrom != null && bonusAmountFrom.HasValue)
            {
                query = query.Where(x => x.BonusAmount >= bonusAmountFrom.Value);
            }

            if (bonusAmountTo != null && bonusAmountTo.HasValue)
            {
                query = query.Where(x => x.BonusAmount <= bonusAmountTo.Value);
            }

            if (bonusDateFrom != null && bonusDateFrom.HasValue)
            {
                query = query.Where(x => x.BonusDate >= bonusDateFrom.Value);
            }

            if (bonusDateTo != null && bonusDateTo.HasValue)
            {
                query = query.Where(x => x.BonusDate <= bonusDateTo.Value);
            }

            return new PagedList<CompanyBonus>(query.OrderByDescending(x => x.BonusDate), pageIndex, pageSize);
        }

        #endregion

        #region Company CarrierVendor

        /// <summary>
        /// PortfolioAddDate is stamped only here with local time. UpdateCompanyCarrierVendor keeps
        /// whatever value the entity already carries.
        /// </summary>
        public void InsertCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor)
        {
            if (companyCarrierVendor == null)
            {
                throw new ArgumentNullException("companyCarrierVendor");
            }

            companyCarrierVendor.PortfolioAddDate = DateTime.Now;
            _companyCarrierVendorRepository.Insert(companyCarrierVendor);

            _cacheManager.RemoveByPattern(COMPANY_CARRIER_VENDOR_PATTERN_KEY);
            _eventPublisher.EntityInserted(companyCarrierVendor);
        }

        public void UpdateCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor)
        {
            if (companyCarrierVendor == null)
            {
                throw new ArgumentNullException("companyCarrierVendor");
            }

            _companyCarrierVendorRepository.Update(companyCarrierVendor);

            _cacheManager.RemoveByPattern(COMPANY_CARRIER_VENDOR_PATTERN_KEY);
            _eventPublisher.EntityUpdated(companyCarrierVendor);
        }

        public void DeleteCompanyCarrierVendor(CompanyCarrierVendor companyCarrierVendor)
        {
            if (companyCarrierVendor == null)
            {
                throw new ArgumentNullException("companyCarrierVendor");
            }

            _companyCarrierVendorRepository.Delete(companyCarrierVendor);

            _cacheManager.RemoveByPattern(COMPANY_CARRIER_VENDOR_PATTERN_KEY);
            _eventPublisher.EntityDeleted(companyCarrierVendor);
        }

        /// <summary>
        /// Same cached by-id read as for companies; id 3 maps to "TMS.CompanyCarrierVendor.id-3",
        /// and ids of zero or below return null.
        /// </summary>
        public CompanyCarrierVendor GetCompanyCarrierVendorById(int companyCarrierVendorId)
        {
            if (companyCarrierVendorId <= 0)
            {
                return null;
            }

            string key = string.Format(COMPANY_CARRIER_VENDOR_BY_ID_KEY, companyCarrierVendorId);
            return _cacheManager.Get(key, () =>
            {
                return _companyCarrierVendorRepository.GetById(companyCarrierVendorId);
            });
        }

        /// <summary>
        /// Filters optionally on both company ids and an inclusive add-date range. Results are
        /// sorted by company, then carrier company, then newest add date, so repeated pairs sit
        /// together with the latest on top.
        /// </summary>
        public IPagedList<CompanyCarrierVendor> GetAllCompanyCarrierVendors(int? companyId = null, int? carrierCompanyId = null,
            DateTime? portfolioAddDateFrom = null, DateTime? portfolioAddDateTo = null, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyCarrierVendorRepository.Table;

            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (carrierCompanyId.HasValue && carrierCompanyId.Value > 0)
            {
                query = query.Where(x => x.CarrierCompanyId == carrierCompanyId.Value);
            }

            if (portfolioAddDateFrom.HasValue)
            {
                query = query.Where(x => x.PortfolioAddDate >= portfolioAddDateFrom.Value);
            }

            if (portfolioAddDateTo.HasValue)
            {
                query = query.Where(x => x.PortfolioAddDate <= portfolioAddDateTo.Value);
            }

            return new PagedList<CompanyCarrierVendor>(query.OrderBy(x => x.CompanyId).ThenBy(x => x.CarrierCompanyId).ThenByDescending(x => x.PortfolioAddDate), pageIndex, pageSize);
        }

        #endregion

        #region Company Category

        /// <summary>
        /// Category writes clear only category cache entries. Cached companies that point at a
        /// category are not cleared by these calls.
        /// </summary>
        public void InsertCompanyCategory(CompanyCategory companyCategory)
        {
            if (companyCategory == null)
            {
                throw new ArgumentNullException("companyCategory");
            }

            _companyCategoryRepository.Insert(companyCategory);

            _cacheManager.RemoveByPattern(COMPANY_CATEGORY_PATTERN_KEY);
            _eventPublisher.EntityInserted(companyCategory);
        }

        public void UpdateCompanyCategory(CompanyCategory companyCategory)
        {
            if (companyCategory == null)
            {
                throw new ArgumentNullException("companyCategory");
            }

            _companyCategoryRepository.Update(companyCategory);

            _cacheManager.RemoveByPattern(COMPANY_CATEGORY_PATTERN_KEY);
            _eventPublisher.EntityUpdated(companyCategory);
        }

        public void DeleteCompanyCategory(CompanyCategory companyCategory)
        {
            if (companyCategory == null)
            {
                throw new ArgumentNullException("companyCategory");
            }

            _companyCategoryRepository.Delete(companyCategory);

            _cacheManager.RemoveByPattern(COMPANY_CATEGORY_PATTERN_KEY);
            _eventPublisher.EntityDeleted(companyCategory);
        }

        /// <summary>
        /// Cached by-id read; id 12 maps to "TMS.CompanyCategory.id-12", and ids of zero or below
        /// return null.
        /// </summary>
        public CompanyCategory GetCompanyCategoryById(int companyCategoryId)
        {
            if (companyCategoryId <= 0)
            {
                return null;
            }

            string key = string.Format(COMPANY_CATEGORY_BY_ID_KEY, companyCategoryId);
            return _cacheManager.Get(key, () =>
            {
                return _companyCategoryRepository.GetById(companyCategoryId);
            });
        }

        /// <summary>
        /// showActive defaults to true, which hides inactive categories. Passing false drops that
        /// filter, so active and inactive categories both come back, not inactive ones only. Each
        /// role flag filters only when supplied, so isBroker false returns categories explicitly
        /// marked as not brokers.
        /// </summary>
        public IPagedList<CompanyCategory> GetAllCompanyCategories(string categoryName = null, bool showActive = true,
            bool? isTruckDriver = null, bool? isBroker = null, bool? isLogisticsCarrier = null, bool? isShipper = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyCategoryRepository.Table;

            if (showActive)
            {
                query = query.Where(x => x.IsActive);
            }

            if (!string.IsNullOrWhiteSpace(categoryName))
            {
                query = query.Where(x => x.CategoryName.Contains(categoryName));
            }

            if (isTruckDriver != null && isTruckDriver.HasValue)
            {
                query = query.Where(x => x.IsTruckDriver == isTruckDriver.Value);
            }

            if (isBroker != null && isBroker.HasValue)
            {
                query = query.Where(x => x.IsBroker == isBroker.Value);
            }

            if (isLogisticsCarrier != null && isLogisticsCarrier.HasValue)
            {
                query = query.Where(x => x.IsLogisticsCarrier == isLogisticsCarrier.Value);
            }

            if (isShipper != null && isShipper.HasValue)
            {
                query = query.Where(x => x.IsShipper == isShipper.Value);
            }

            return new PagedList<CompanyCategory>(query.OrderBy(x => x.CategoryName), pageIndex, pageSize);
        }

        #endregion

        #region Company Category Roles

        /// <summary>
        /// Role links are written directly to the repository, with no cache clearing or events,
        /// here and in the update and delete below.
        /// </summary>
        public void InsertCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles)
        {
            if (companyCategoryRoles == null)
            {
                throw new ArgumentNullException("companyCategoryRoles");
            }

            _companyCategoryRolesRepository.Insert(companyCategoryRoles);
        }

        public void UpdateCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles)
        {
            if (companyCategoryRoles == null)
            {
                throw new ArgumentNullException("companyCategoryRoles");
            }

            _companyCategoryRolesRepository.Update(companyCategoryRoles);
        }

        public void DeleteCompanyCategoryRoles(CompanyCategoryRoles companyCategoryRoles)
        {
            if (companyCategoryRoles == null)
            {
                throw new ArgumentNullException("companyCategoryRoles");
            }

            _companyCategoryRolesRepository.Delete(companyCategoryRoles);
        }

        /// <summary>
        /// Removes every role link of one category. Ids of zero or below throw ArgumentException
        /// instead of returning quietly as the by-id getters do. The stored procedure runs only
        /// when the setting asks for it and the provider reports support; otherwise the rows are
        /// loaded and deleted one at a time.
        /// </summary>
        public void DeleteCompanyCategoryRolesByCompanyCategoryId(int companyCategoryId)
        {
            if (companyCategoryId <= 0)
            {
                throw new ArgumentException("companyCategoryId");
            }

            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //stored procedures are enabled and supported by the database.

                //prepare parameters
                var p1 = _dataProvider.GetParameter();
                // The name must match the @companyCategoryId placeholder in the EXEC text below,
                // and DbType Int32 matches the int id.
                p1.ParameterName = "companyCategoryId";
                p1.Value = companyCategoryId;
                p1.DbType = DbType.Int32;

                //invoke stored procedure
                _dbContext.ExecuteSqlCommand("EXEC [SP_DeleteCompanyCategoryRolesByCompanyCategoryId] @companyCategoryId", false, 600, p1);
            }
            else
            {
                //stored procedures aren't supported. Use LINQ
                var companyCategoryRolesList = _companyCategoryRolesRepository.Table.Where(x => x.CompanyCategoryId == companyCategoryId).ToList();
                // The rows were materialized with ToList above, so deleting inside the loop does
                // not change the sequence being enumerated. Each Delete is a separate repository
                // call.
                foreach (var companyCategoryRoles in companyCategoryRolesList)
                    _companyCategoryRolesRepository.Delete(companyCategoryRoles);
            }
        }

        /// <summary>
        /// Uncached by-id read; ids of zero or below return null.
        /// </summary>
        public CompanyCategoryRoles GetCompanyCategoryRolesById(int companyCategoryRolesId)
        {
            if (companyCategoryRolesId <= 0)
            {
                return null;
            }

            return _companyCategoryRolesRepository.GetById(companyCategoryRolesId);
        }

        /// <summary>
        /// Sorted by the category's name and then the role's name through navigation properties, so
        /// both related records take part in the ordering.
        /// </summary>
        public IPagedList<CompanyCategoryRoles> GetAllCompanyCategoryRoles(int? companyCategoryId = null, int? userRoleId = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyCategoryRolesRepository.Table;

            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                query = query.Where(x => x.CompanyCategoryId == companyCategoryId.Value);
            }

            if (userRoleId.HasValue && userRoleId.Value > 0)
            {
                query = query.Where(x => x.UserRoleId == userRoleId.Value);
            }

            return new PagedList<CompanyCategoryRoles>(query.OrderBy(x => x.CompanyCategory.CategoryName).ThenBy(x => x.UserRole.Name), pageIndex, pageSize);
        }

        #endregion

        #region Company Category TransportationLicense

        /// <summary>
        /// Category license requirements are written directly, with no cache or events. These rows
        /// are what GetAllCompanies counts for the UploadPending filter.
        /// </summary>
        public void InsertCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense)
        {
            if (companyCategoryTransportationLicense == null)
            {
                throw new ArgumentNullException("companyCategoryTransportationLicense");
            }

            _companyCategoryTransportationLicenseRepository.Insert(companyCategoryTransportationLicense);
        }

        public void UpdateCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense)
        {
            if (companyCategoryTransportationLicense == null)
            {
                throw new ArgumentNullException("companyCategoryTransportationLicense");
            }

            _companyCategoryTransportationLicenseRepository.Update(companyCategoryTransportationLicense);
        }

        public void DeleteCompanyCategoryTransportationLicense(CompanyCategoryTransportationLicense companyCategoryTransportationLicense)
        {
            if (companyCategoryTransportationLicense == null)
            {
                throw new ArgumentNullException("companyCategoryTransportationLicense");
            }

            _companyCategoryTransportationLicenseRepository.Delete(companyCategoryTransportationLicense);
        }

        /// <summary>
        /// Same two-path bulk delete as DeleteCompanyCategoryRolesByCompanyCategoryId, here
        /// removing a category's required-license rows. GetAllCompanies counts these rows for
        /// UploadPending, so deleting them changes which companies that filter returns.
        /// </summary>
        public void DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId(int companyCategoryId)
        {
            if (companyCategoryId <= 0)
            {
                throw new ArgumentException("companyCategoryId");
            }

            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //stored procedures are enabled and supported by the database.

                //prepare parameters
                var p1 = _dataProvider.GetParameter();
                // Must match the @companyCategoryId placeholder in the EXEC command, as an Int32.
                p1.ParameterName = "companyCategoryId";
                p1.Value = companyCategoryId;
                p1.DbType = DbType.Int32;

                //invoke stored procedure
                _dbContext.ExecuteSqlCommand("EXEC [SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId] @companyCategoryId", false, 600, p1);
            }
            else
            {
                //stored procedures aren't supported. Use LINQ
                var companyCategoryTransportationLicensesList = _companyCategoryTransportationLicenseRepository.Table.Where(x => x.CompanyCategoryId == companyCategoryId).ToList();
                // Iterates the list already loaded with ToList, deleting each row through the
                // repository.
                foreach (var companyCategoryTransportationLicense in companyCategoryTransportationLicensesList)
                    _companyCategoryTransportationLicenseRepository.Delete(companyCategoryTransportationLicense);
            }
        }

        /// <summary>
        /// Uncached by-id read; ids of zero or below return null.
        /// </summary>
        public CompanyCategoryTransportationLicense GetCompanyCategoryTransportationLicenseById(int companyCategoryTransportationLicenseId)
        {
            if (companyCategoryTransportationLicenseId <= 0)
            {
                return null;
            }

            return _companyCategoryTransportationLicenseRepository.GetById(companyCategoryTransportationLicenseId);
        }

        /// <summary>
        /// Optional category and license filters; results are ordered by category name, then
        /// license name, through navigation properties.
        /// </summary>
        public IPagedList<CompanyCategoryTransportationLicense> GetAllCompanyCategoryTransportationLicenses(int? companyCategoryId = null,
            int? transportationLicenseId = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyCategoryTransportationLicenseRepository.Table;

            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                query = query.Where(x => x.CompanyCategoryId == companyCategoryId.Value);
            }

            if (transportationLicenseId.HasValue && transportationLicenseId.Value > 0)
            {
                query = query.Where(x => x.TransportationLicenseId == transportationLicenseId.Value);
            }

            return new PagedList<CompanyCategoryTransportationLicense>(query.OrderBy(x => x.CompanyCategory.CategoryName).ThenBy(x => x.TransportationLicense.LicenseName), pageIndex, pageSize);
        }

        #endregion

        #region CompanyVehiclePortfolio

        /// <summary>
        /// Stamps PortfolioAddDate with local time before the insert, so the add-date filters in
        /// GetAllCompanyVehiclePortfolios work from the insert time. Updates leave the stamp
        /// unchanged.
        /// </summary>
        public void InsertCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio)
        {
            if (companyVehiclePortfolio == null)
            {
                throw new ArgumentNullException("companyVehiclePortfolio");
            }

            companyVehiclePortfolio.PortfolioAddDate = DateTime.Now;
            _companyVehiclePortfolioRepository.Insert(companyVehiclePortfolio);

            _cacheManager.RemoveByPattern(COMPANY_VEHICLE_PORTFOLIO_PATTERN_KEY);
            _eventPublisher.EntityInserted(companyVehiclePortfolio);
        }

        public void UpdateCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio)
        {
            if (companyVehiclePortfolio == null)
            {
                throw new ArgumentNullException("companyVehiclePortfolio");
            }

            _companyVehiclePortfolioRepository.Update(companyVehiclePortfolio);

            _cacheManager.RemoveByPattern(COMPANY_VEHICLE_PORTFOLIO_PATTERN_KEY);
            _eventPublisher.EntityUpdated(companyVehiclePortfolio);
        }

        public void DeleteCompanyVehiclePortfolio(CompanyVehiclePortfolio companyVehiclePortfolio)
        {
            if (companyVehiclePortfolio == null)
            {
                throw new ArgumentNullException("companyVehiclePortfolio");
            }

            _companyVehiclePortfolioRepository.Delete(companyVehiclePortfolio);

            _cacheManager.RemoveByPattern(COMPANY_VEHICLE_PORTFOLIO_PATTERN_KEY);
            _eventPublisher.EntityDeleted(companyVehiclePortfolio);
        }

        /// <summary>
        /// Cached by-id read; id 9 maps to "TMS.CompanyVehiclePortfolio.id-9", cleared by every
        /// portfolio write.
        /// </summary>
        public CompanyVehiclePortfolio GetCompanyVehiclePortfolioById(int companyVehiclePortfolioId)
        {
            if (companyVehiclePortfolioId <= 0)
            {
                return null;
            }

            string key = string.Format(COMPANY_VEHICLE_PORTFOLIO_BY_ID_KEY, companyVehiclePortfolioId);
            return _cacheManager.Get(key, () =>
            {
                return _companyVehiclePortfolioRepository.GetById(companyVehiclePortfolioId);
            });
        }

        /// <summary>
        /// Optional company, vehicle and inclusive add-date filters. Results are sorted by company,
        /// then vehicle, then newest add date.
        /// </summary>
        public IPagedList<CompanyVehiclePortfolio> GetAllCompanyVehiclePortfolios(int? companyId = null,
            int? transportVehicleId = null, DateTime? portfolioAddDateFrom = null, DateTime? portfolioAddDateTo = null,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyVehiclePortfolioRepository.Table;

            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (transportVehicleId.HasValue && transportVehicleId.Value > 0)
            {
                query = query.Where(x => x.TransportVehicleId == transportVehicleId.Value);
            }

            if (portfolioAddDateFrom.HasValue)
            {
                query = query.Where(x => x.PortfolioAddDate >= portfolioAddDateFrom.Value);
            }

            if (portfolioAddDateTo.HasValue)
            {
                query = query.Where(x => x.PortfolioAddDate <= portfolioAddDateTo.Value);
            }

            return new PagedList<CompanyVehiclePortfolio>(query.OrderBy(x => x.CompanyId).ThenBy(x => x.TransportVehicleId).ThenByDescending(x => x.PortfolioAddDate), pageIndex, pageSize);
        }

        #endregion

        #region Company BlackList

        /// <summary>
        /// Blacklist entries get a CreatedOn stamp and publish events but are never cached, so
        /// there is no key constant for them and GetCompanyBlackListById always reads the
        /// repository.
        /// </summary>
        public void InsertCompanyBlackList(CompanyBlackList companyBlackList)
        {
            if (companyBlackList == null)
            {
                throw new ArgumentNullException("companyBlackList");
            }

            // CreatedOn is the value that the blockedDateFrom and blockedDateTo filters in
            // GetAllCompanyBlackLists compare against.
            companyBlackList.CreatedOn = DateTime.Now;
            _companyBlackListRepository.Insert(companyBlackList);

            _eventPublisher.EntityInserted(companyBlackList);
        }

        public void UpdateCompanyBlackList(CompanyBlackList companyBlackList)
        {
            if (companyBlackList == null)
            {
                throw new ArgumentNullException("companyBlackList");
            }

            _companyBlackListRepository.Update(companyBlackList);

            _eventPublisher.EntityUpdated(companyBlackList);
        }

        /// <summary>
        /// Physical delete followed by EntityDeleted; there is no soft-delete option for blacklist
        /// entries.
        /// </summary>
        public void DeleteCompanyBlackList(CompanyBlackList companyBlackList)
        {
            if (companyBlackList == null)
            {
                throw new ArgumentNullException("companyBlackList");
            }

            _companyBlackListRepository.Delete(companyBlackList);

            _eventPublisher.EntityDeleted(companyBlackList);
        }

        /// <summary>
        /// Reads straight from the repository; ids of zero or below return null.
        /// </summary>
        public CompanyBlackList GetCompanyBlackListById(int companyBlackListId)
        {
            if (companyBlackListId <= 0)
            {
                return null;
            }

            return _companyBlackListRepository.GetById(companyBlackListId);
        }

        /// <summary>
        /// Filters by either side of a block, user or company, plus a description substring and an
        /// inclusive creation-date window. Newest entries come first.
        /// </summary>
        public IPagedList<CompanyBlackList> GetAllCompanyBlackLists(int? blockingUserId = null, int? blockedUserId = null,
            int? blockingCompanyId = null, int? blockedCompanyId = null, string description = null,
            DateTime? blockedDateFrom = null, DateTime? blockedDateTo = null, bool showOnlyDriver = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _companyBlackListRepository.Table;

            // Keeps only entries whose blocked user is flagged as a truck driver, read through the
            // BlockedUser navigation property. False leaves entries for all users.
            if (showOnlyDriver)
            {
                query = query.Where(x => x.BlockedUser.IsTruckDriver);
            }

            if (blockingUserId.HasValue && blockingUserId.Value > 0)
            {
                query = query.Where(x => x.BlockingUserId == blockingUserId.Value);
            }

            if (blockedUserId.HasValue && blockedUserId.Value > 0)
            {
                query = query.Where(x => x.BlockedUserId == blockedUserId.Value);
            }

            if (blockingCompanyId.HasValue && blockingCompanyId.Value > 0)
            {
                query = query.Where(x => x.BlockingCompanyId == blockingCompanyId.Value);
            }

            if (blockedCompanyId.HasValue && blockedCompanyId.Value > 0)
            {
                query = query.Where(x => x.BlockedCompanyId == blockedCompanyId.Value);
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.Contains(description));
            }

            // The upper bound is added before the lower one. Because the filters are combined with
            // AND, the order does not change the result.
            if (blockedDateTo.HasValue)
            {
                query = query.Where(x => x.CreatedOn <= blockedDateTo.Value);
            }

            if (blockedDateFrom.HasValue)
            {
                query = query.Where(x => x.CreatedOn >= blockedDateFrom.Value);
            }

            // Ordered by CreatedOn descending, so the most recent blocks appear on the first page.
            return new PagedList<CompanyBlackList>(query.OrderByDescending(x => x.CreatedOn), pageIndex, pageSize);
        }

        #endregion

        #endregion
    }
}
