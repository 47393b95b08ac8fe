/*
 * Provides create, update, delete, single lookup and filtered paged listing for four accounting
 * record types: cash flows, invoices, revenues and invoice statuses. Each type has its own
 * repository, and all four share one cache manager. Lookups by id read through the cache under a
 * per-id key. Every insert, update or delete then clears that type's key prefix, so a later lookup
 * reloads from the repository instead of returning a stale copy. List queries skip the cache: they
 * add a filter for each argument that is supplied, sort, and wrap the result in a PagedList, while
 * invoices and revenues also support soft deletion through an IsDeleted flag.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Accounting;
using System;
using System.Linq;

namespace CaldeTec.Services.Accounting
{
    /// <summary>
    /// Holds no state of its own beyond the injected repositories and cache manager, so all
    /// persistence and caching behaviour comes from those dependencies.
    /// </summary>
    public class AccountingService : IAccountingService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        private const string ACS_BY_ID_KEY = "TMS.AccountingCashFlow.id-{0}";
        /// <summary>
        /// Prefix passed to RemoveByPattern after cash flow writes; ACS_BY_ID_KEY starts with this
        /// exact text, so id 42 is cached as "TMS.AccountingCashFlow.id-42" and falls under this
        /// prefix. Changing one constant without the other would stop writes from clearing cached
        /// lookups.
        /// </summary>
        private const string ACS_PATTERN_KEY = "TMS.AccountingCashFlow.";

        /// <summary>
        /// Key for caching
        /// </summary>
        private const string AI_BY_ID_KEY = "TMS.AccountingInvoice.id-{0}";
        /// <summary>
        /// Must stay the leading text of AI_BY_ID_KEY so invoice writes clear cached invoice
        /// lookups, and it differs from the other prefixes, so those clears leave other types'
        /// entries alone.
        /// </summary>
        private const string AI_PATTERN_KEY = "TMS.AccountingInvoice.";

        /// <summary>
        /// Key for caching
        /// </summary>
        private const string AR_BY_ID_KEY = "TMS.AccountingRevenue.id-{0}";
        /// <summary>
        /// Must stay the leading text of AR_BY_ID_KEY so revenue writes clear cached revenue
        /// lookups.
        /// </summary>
        private const string AR_PATTERN_KEY = "TMS.AccountingRevenue.";

        /// <summary>
        /// Key for caching
        /// </summary>
        private const string IS_BY_ID_KEY = "TMS.InvoiceStatus.id-{0}";
        /// <summary>
        /// Must stay the leading text of IS_BY_ID_KEY so status writes clear cached status lookups.
        /// </summary>
        private const string IS_PATTERN_KEY = "TMS.InvoiceStatus.";

        #endregion

        #region Fields

        /// <summary>
        /// One repository per record type; each region below uses only its own repository together
        /// with the shared cache manager.
        /// </summary>
        private readonly IRepository<Core.Domain.Accounting.AccountingCashFlow> _accountingCashFlowRepository;
        private readonly IRepository<Core.Domain.Accounting.AccountingInvoice> _accountingInvoiceRepository;
        private readonly IRepository<Core.Domain.Accounting.AccountingRevenue> _accountingRevenueRepository;
        private readonly IRepository<Core.Domain.Accounting.InvoiceStatus> _invoiceStatusRepository;
        /// <summary>
        /// Shared by all four regions; the distinct key prefixes above keep their entries apart.
        /// </summary>
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores the injected dependencies as given, with no null checks here.
        /// </summary>
        public AccountingService(
            IRepository<Core.Domain.Accounting.AccountingCashFlow> accountingCashFlowRepository,
            IRepository<Core.Domain.Accounting.AccountingInvoice> accountingInvoiceRepository,
            IRepository<Core.Domain.Accounting.AccountingRevenue> accountingRevenueRepository,
            IRepository<Core.Domain.Accounting.InvoiceStatus> invoiceStatusRepository,
           ICacheManager cacheManager
            )
        {
            _accountingCashFlowRepository = accountingCashFlowRepository;
            _accountingInvoiceRepository = accountingInvoiceRepository;
            _accountingRevenueRepository = accountingRevenueRepository;
            _invoiceStatusRepository = invoiceStatusRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        #region AccountingCashFlow

        /// <summary>
        /// Inserts an AccountingCashFlow
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        public void InsertAccountingCashFlow(AccountingCashFlow accountingCashFlow)
        {
            // Rejecting null up front means nothing is written and no cache entries are cleared
            // for a bad call.
            if (accountingCashFlow == null)
                throw new ArgumentNullException(nameof(accountingCashFlow));

            // The cache is cleared only after the insert returns, so if the repository throws, the
            // cached entries stay as they were.
            _accountingCashFlowRepository.Insert(accountingCashFlow);

            //cache
            _cacheManager.RemoveByPattern(ACS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates an AccountingCashFlow
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        public void UpdateAccountingCashFlow(AccountingCashFlow accountingCashFlow)
        {
            if (accountingCashFlow == null)
                throw new ArgumentNullException(nameof(accountingCashFlow));

            // After the update, clearing the prefix evicts any cached copy of this id, so the next
            // GetAccountingCashFlowById reloads the new state.
            _accountingCashFlowRepository.Update(accountingCashFlow);

            //cache
            _cacheManager.RemoveByPattern(ACS_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes an AccountingCashFlow
        /// </summary>
        /// <param name="accountingCashFlow">AccountingCashFlow</param>
        public void DeleteAccountingCashFlow(AccountingCashFlow accountingCashFlow)
        {
            if (accountingCashFlow == null)
                throw new ArgumentNullException(nameof(accountingCashFlow));

            // A hard delete; clearing the prefix afterwards keeps GetAccountingCashFlowById from
            // returning the removed record out of the cache.
            _accountingCashFlowRepository.Delete(accountingCashFlow);

            //cache
            _cacheManager.RemoveByPattern(ACS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an AccountingCashFlow by identifier
        /// </summary>
        /// <param name="accountingCashFlowId">AccountingCashFlow identifier</param>
        /// <returns>AccountingCashFlow</returns>
        public AccountingCashFlow GetAccountingCashFlowById(int accountingCashFlowId)
        {
            // Zero and negative ids, for example 0 or -5, return null without touching the cache
            // or the repository.
            if (accountingCashFlowId <= 0)
                return null;

            // For id 7 this yields "TMS.AccountingCashFlow.id-7".
            string key = string.Format(ACS_BY_ID_KEY, accountingCashFlowId);

            // On a cache miss the lambda loads the record from the repository; on a hit the
            // repository is not called.
            return _cacheManager.Get(key, () => _accountingCashFlowRepository.GetById(accountingCashFlowId));
        }

        /// <summary>
        /// Gets an AccountingCashFlow  
        /// </summary>        
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>AccountingCashFlow</returns>
        public IPagedList<AccountingCashFlow> GetAllAccountingCashFlow(
            int? planYear = null,
            int? planMonth = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue
        )
        {
            // Starts from the full table; each filter below only narrows the query, and nothing is
            // fetched here.
            var query = _accountingCashFlowRepository.Table;

            // A null, zero or negative year means no year filter, so the default call lists every
            // cash flow.
            if (planYear != null && planYear > 0)
                query = query.Where(x => x.PlanYear == planYear.Value);

            // Same rule as the year filter: only a positive month narrows the query, and it
            // combines with the year filter when both are set.
            if (planMonth != null && planMonth > 0)
                query = query.Where(x => x.PlanMonth == planMonth.Value);

            // Newest year first, then newest month within a year; year 10 month 1 comes before
            // year 9 month 12.
            query = query.OrderByDescending(x => x.PlanYear).ThenByDescending(x => x.PlanMonth);

            // With the default page size of int.MaxValue, the caller sets no row limit.
            return new PagedList<AccountingCashFlow>(query, pageIndex, pageSize);
        }

        #endregion

        #region AccountingInvoive

        /// <summary>
        /// Inserts an AccountingInvoice
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        public void InsertAccountingInvoice(AccountingInvoice accountingInvoice)
        {
            // Null is rejected before the timestamp is set, so a bad call changes nothing.
            if (accountingInvoice == null)
                throw new ArgumentNullException(nameof(accountingInvoice));

            // The timestamp is set before the insert so that it is part of the saved record;
            // DateTime.Now gives the server's local time.
            accountingInvoice.RecordUpdateDate = DateTime.Now;

            // After this insert the invoice prefix is cleared, evicting every cached invoice
            // lookup.
            _accountingInvoiceRepository.Insert(accountingInvoice);

            //cache
            _cacheManager.RemoveByPattern(AI_PATTERN_KEY);
        }

        /// <summary>
        /// Updates an AccountingInvoice
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        public void UpdateAccountingInvoice(AccountingInvoice accountingInvoice)
        {
            if (accountingInvoice == null)
                throw new ArgumentNullException(nameof(accountingInvoice));

            // The timestamp is refreshed on every update, so it reflects the last write through
            // this service.
            accountingInvoice.RecordUpdateDate = DateTime.Now;

            _accountingInvoiceRepository.Update(accountingInvoice);

            //cache
            _cacheManager.RemoveByPattern(AI_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes an AccountingInvoice
        /// </summary>
        /// <param name="accountingInvoice">AccountingInvoice</param>
        public void DeleteAccountingInvoice(AccountingInvoice accountingInvoice, bool isHardDelete = false)
        {
            // Soft delete is the default; callers must pass isHardDelete true to remove the row.
            if (accountingInvoice == null)
                throw new ArgumentNullException(nameof(accountingInvoice));

            if (!isHardDelete)
            {
                // A soft delete keeps the row and marks it. GetAllAccountingInvoice hides it
                // unless showDeleted is true, but GetAccountingInvoiceById does not check
                // IsDeleted and still returns it.
                accountingInvoice.IsDeleted = true;

                accountingInvoice.RecordUpdateDate = DateTime.Now;

                // The soft delete is saved through Update, and the new timestamp records when the
                // mark was set.
                _accountingInvoiceRepository.Update(accountingInvoice);
            }
            else
            {
                // A hard delete removes the row, so later lookups by id find nothing once the
                // cache is cleared.
                _accountingInvoiceRepository.Delete(accountingInvoice);
            }

            //cache
            _cacheManager.RemoveByPattern(AI_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an AccountingInvoice by identifier
        /// </summary>
        /// <param name="accountingInvoiceId">AccountingInvoice identifier</param>
        /// <returns>AccountingInvoice</returns>
        public AccountingInvoice GetAccountingInvoiceById(int accountingInvoiceId)
        {
            // Zero and negative ids return null at once, without any cache or repository access.
            if (accountingInvoiceId <= 0)
                return null;

            string key = string.Format(AI_BY_ID_KEY, accountingInvoiceId);

            // The cached value is whatever the repository returned, including invoices that are
            // soft-deleted.
            return _cacheManager.Get(key, () => _accountingInvoiceRepository.GetById(accountingInvoiceId));
        }

        /// <summary>
        /// Gets an AccountingInvoice 
        /// </summary>        
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>AccountingInvoice</returns>
        public IPagedList<AccountingInvoice> GetAllAccountingInvoice(
            int? vendorCompanyId = null,
            int? membershipPackageId = null,
            int? invoicingPeriod = null,
            DateTime? invoiceDateFrom = null,
            DateTime? invoiceDateTo = null,
            string invoiceSerialNumber = null,
            bool? isPaymentReceived = null,
            int? invoiceStatusId = null,
            PaymentType? paymentType = null,
            int? bankAccountId = null,
            DateTime? paymentReceiveDateFrom = null,
            DateTime? paymentReceiveDateTo = null,
            string invoicingNote = null,
            string invoiceDescription = null,
            DateTime? invoicePaymentDueDateFrom = null,
            DateTime? invoicePaymentDueDateTo = null,
            BillStatus? billStatus = null,
            DateTime? billedDateFrom = null,
            DateTime? billedDateTo = null,
            DateTime? refundedDateFrom = null,
            DateTime? refundedDateTo = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue
        )
        {
            // Filters are optional and joined with AND: each one applies only when its argument is
            // supplied and, for ids, positive.
            var query = _accountingInvoiceRepository.Table;

            // Soft-deleted invoices are left out unless the caller asks for them.
            if (showDeleted == false)
                query = query.Where(x => x.IsDeleted == false);

            // A vendor id of 0 or less is treated as no filter, not as a match on 0.
            if (vendorCompanyId != null && vendorCompanyId > 0)
                query = query.Where(x => x.VendorCompanyId == vendorCompanyId.Value);

            if (membershipPackageId != null && membershipPackageId > 0)
                query = query.Where(x => x.MembershipPackageId == membershipPackageId);

            if (invoicingPeriod != null && invoicingPeriod > 0)
                query = query.Where(x => x.InvoicingPeriod == invoicingPeriod.Value);

            // Each date bound is inclusive and may be given alone for an open range. If From is
            // later than To, no row matches.
            if (invoiceDateFrom != null)
                query = query.Where(x => x.InvoiceDate >= invoiceDateFrom.Value);

            // The bound compares full DateTime values, so a To value at midnight leaves out
            // invoices later that same day.
            if (invoiceDateTo != null)
                query = query.Where(x => x.InvoiceDate <= invoiceDateTo.Value);

            // A substring match on the serial number; null, empty or whitespace-only input adds no
            // filter.
            if (!String.IsNullOrWhiteSpace(invoiceSerialNumber))
                query = query.Where(x => x.InvoiceSerialNumber.Contains(invoiceSerialNumber));

            // A null flag adds no filter; false keeps only invoices with IsPaymentReceived false.
            if (isPaymentReceived != null)
                query = query.Where(x => x.IsPaymentReceived == isPaymentReceived.Value);

            if (invoiceStatusId != null && invoiceStatusId > 0)
                query = query.Where(x => x.InvoiceStatusId == invoiceStatusId.Value);

            // The enum is cast to int because the record stores the payment type as PaymentTypeId.
            if (paymentType != null)
                query = query.Where(x => x.PaymentTypeId == (int)paymentType.Value);

            // Only a positive bank account id narrows the query.
            if (bankAccountId != null && bankAccountId > 0)
                query = query.Where(x => x.BankAccountId == bankAccountId);

            // Inclusive bounds on PaymentReceivedDate, each usable on its own, as with the invoice
            // date range.
            if (paymentReceiveDateFrom != null)
                query = query.Where(x => x.PaymentReceivedDate >= paymentReceiveDateFrom);

            if (paymentReceiveDateTo != null)
                query = query.Where(x => x.PaymentReceivedDate <= paymentReceiveDateTo);

            // Substring filters on the note and description follow the same blank-input rule as
            // the serial number.
            if (!String.IsNullOrWhiteSpace(invoicingNote))
                query = query.Where(x => x.InvoicingNote.Contains(invoicingNote));

            if (!String.IsNullOrWhiteSpace(invoiceDescription))
                query = query.Where(x => x.InvoiceDescription.Contains(invoiceDescription));

            // Inclusive range on the payment due date; either end may be left null.
            if (invoicePaymentDueDateFrom != null)
                query = query.Where(x => x.InvoicePaymentDueDate >= invoicePaymentDueDateFrom.Value);

            if (invoicePaymentDueDateTo != null)
                query = query.Where(x => x.InvoicePaymentDueDate <= invoicePaymentDueDateTo.Value);

            // The enum is compared through its int value against BillStatusId, as with the payment
            // type.
            if (billStatus != null)
                query = query.Where(x => x.BillStatusId == (int)billStatus.Value);

            // Billed and refunded date ranges follow the same inclusive, one-sided-allowed rule as
            // the other date filters.
            if (billedDateFrom != null)
                query = query.Where(x => x.BilledDate >= billedDateFrom.Value);

            if (billedDateTo != null)
                query = query.Where(x => x.BilledDate <= billedDateTo.Value);

            if (refundedDateFrom != null)
                query = query.Where(x => x.RefundedDate >= refundedDateFrom.Value);

            if (refundedDateTo != null)
                query = query.Where(x => x.RefundedDate <= refundedDateTo.Value);

            // Newest invoice date first; the order among invoices with equal dates is not set
            // here.
            query = query.OrderByDescending(x => x.InvoiceDate);

            return new PagedList<AccountingInvoice>(query, pageIndex, pageSize);
        }

        #endregion

        #region AccountingRevenue

        /// <summary>
        /// Inserts an AccountingRevenue
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        public void InsertAccountingRevenue(AccountingRevenue accountingRevenue)
        {
            // Unlike the invoice and revenue updates, this insert leaves RecordUpdateDate as the
            // caller set it.
            if (accountingRevenue == null)
                throw new ArgumentNullException(nameof(accountingRevenue));

            _accountingRevenueRepository.Insert(accountingRevenue);

            //cache
            _cacheManager.RemoveByPattern(AR_PATTERN_KEY);
        }

        /// <summary>
        /// Updates an AccountingRevenue
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        public void UpdateAccountingRevenue(AccountingRevenue accountingRevenue)
        {
            if (accountingRevenue == null)
                throw new ArgumentNullException(nameof(accountingRevenue));

            // The timestamp is refreshed before the update so that the saved row carries it.
            accountingRevenue.RecordUpdateDate = DateTime.Now;

            _accountingRevenueRepository.Update(accountingRevenue);

            //cache
            _cacheManager.RemoveByPattern(AR_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes an AccountingRevenue
        /// </summary>
        /// <param name="accountingRevenue">AccountingRevenue</param>
        public void DeleteAccountingRevenue(AccountingRevenue accountingRevenue, bool isHardDelete = false)
        {
            if (accountingRevenue == null)
                throw new ArgumentNullException(nameof(accountingRevenue));

            // Soft delete is the default, as with invoices: the row is kept and marked, and a hard
            // delete happens only when asked for.
            if (!isHardDelete)
            {
                accountingRevenue.IsDeleted = true;
                accountingRevenue.RecordUpdateDate = DateTime.Now;

                // The marked row is saved through Update, and the revenue prefix is then cleared.
                _accountingRevenueRepository.Update(accountingRevenue);
            }
            else
            {
                // A hard delete removes the row from the repository.
                _accountingRevenueRepository.Delete(accountingRevenue);
            }

            //cache
            _cacheManager.RemoveByPattern(AR_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an AccountingRevenue by identifier
        /// </summary>
        /// <param name="accountingRevenueId">AccountingRevenue identifier</param>
        /// <returns>AccountingRevenue</returns>
        public AccountingRevenue GetAccountingRevenueById(int accountingRevenueId)
        {
            // Non-positive ids return null without cache or repository access.
            if (accountingRevenueId <= 0)
                return null;

            string key = string.Format(AR_BY_ID_KEY, accountingRevenueId);

            // Cached lookups return soft-deleted revenues too, since no IsDeleted check is made
            // here.
            return _cacheManager.Get(key, () => _accountingRevenueRepository.GetById(accountingRevenueId));
        }

        /// <summary>
        /// Gets an AccountingRevenue 
        /// </summary>        
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>AccountingRevenue</returns>
        public IPagedList<AccountingRevenue> GetAllAccountingRevenue(
            int? transportOrderId = null,
            int? accountingInvoiceId = null,
            DateTime? targetInvoiceDateFrom = null,
            DateTime? targetInvoiceDateTo = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue
        )
        {
            // Starts from every revenue row; the filters below are optional and joined with AND.
            var query = _accountingRevenueRepository.Table;

            // Soft-deleted revenues are hidden unless showDeleted is true.
            if (showDeleted == false)
                query = query.Where(x => x.IsDeleted == false);

            // Transport order and invoice id filters apply only to positive values.
            if (transportOrderId != null && transportOrderId > 0)
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);

            if (accountingInvoiceId != null && accountingInvoiceId > 0)
                query = query.Where(x => x.AccountingInvoiceId == accountingInvoiceId);

            // Inclusive range on TargetInvoiceDate; either end may be left null.
            if (targetInvoiceDateFrom != null)
                query = query.Where(x => x.TargetInvoiceDate >= targetInvoiceDateFrom.Value);

            if (targetInvoiceDateTo != null)
                query = query.Where(x => x.TargetInvoiceDate <= targetInvoiceDateTo.Value);

            // The latest target invoice date comes first.
            query = query.OrderByDescending(x => x.TargetInvoiceDate);

            return new PagedList<AccountingRevenue>(query, pageIndex, pageSize);
        }

        #endregion

        #region InvoiceStatus
        /// <summary>
        /// Inserts an InvoiceStatus
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        public void InsertInvoiceStatus(InvoiceStatus invoiceStatus)
        {
            // Invoice statuses have no soft delete: DeleteInvoiceStatus always removes the row.
            if (invoiceStatus == null)
                throw new ArgumentNullException(nameof(invoiceStatus));

            _invoiceStatusRepository.Insert(invoiceStatus);

            //cache
            _cacheManager.RemoveByPattern(IS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates an InvoiceStatus
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        public void UpdateInvoiceStatus(InvoiceStatus invoiceStatus)
        {
            if (invoiceStatus == null)
                throw new ArgumentNullException(nameof(invoiceStatus));

            // Clearing the status prefix after the write evicts every cached status lookup, not
            // only this one.
            _invoiceStatusRepository.Update(invoiceStatus);

            //cache
            _cacheManager.RemoveByPattern(IS_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes an InvoiceStatus
        /// </summary>
        /// <param name="invoiceStatus">InvoiceStatus</param>
        public void DeleteInvoiceStatus(InvoiceStatus invoiceStatus)
        {
            if (invoiceStatus == null)
                throw new ArgumentNullException(nameof(invoiceStatus));

            _invoiceStatusRepository.Delete(invoiceStatus);

            //cache
            _cacheManager.RemoveByPattern(IS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an InvoiceStatus by identifier
        /// </summary>
        /// <param name="invoiceStatusId">InvoiceStatus identifier</param>
        /// <returns>InvoiceStatus</returns>
        public InvoiceStatus GetInvoiceStatusById(int invoiceStatusId)
        {
            // Non-positive ids return null without any lookup.
            if (invoiceStatusId <= 0)
                return null;

            string key = string.Format(IS_BY_ID_KEY, invoiceStatusId);

            // A cache miss loads the status from the repository under a key such as
            // "TMS.InvoiceStatus.id-3".
            return _cacheManager.Get(key, () => _invoiceStatusRepository.GetById(invoiceStatusId));
        }

        /// <summary>
        /// Gets an InvoiceStatus 
        /// </summary>        
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>InvoiceStatus</returns>
        public IPagedList<InvoiceStatus> GetAllInvoiceStatus(
            string statusDescription = null,
            bool? isDefault = null,
            bool? isPaymentReceived = null,
            bool? isPaymentRefunded = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue
        )
        {
            // All filters are optional and joined with AND; no deleted flag is applied to
            // statuses.
            var query = _invoiceStatusRepository.Table;

            // A substring match on the description; blank input is ignored.
            if (!String.IsNullOrWhiteSpace(statusDescription))
                query = query.Where(x => x.StatusDescription.Contains(statusDescription));

            // Each nullable flag filters only when set, so passing true for isDefault keeps only
            // statuses marked default.
            if (isDefault != null)
                query = query.Where(x => x.IsDefault == isDefault.Value);

            if (isPaymentReceived != null)
                query = query.Where(x => x.IsPaymentReceived == isPaymentReceived.Value);

            if (isPaymentRefunded != null)
                query = query.Where(x => x.IsPaymentRefunded == isPaymentRefunded.Value);

            // Ascending by Id gives a fixed order, so pages do not overlap or skip rows between
            // calls on unchanged data.
            query = query.OrderBy(x => x.Id);

            return new PagedList<InvoiceStatus>(query, pageIndex, pageSize);
        }
        #endregion

        #endregion
    }
}
