/*
 * Manages banks and bank accounts: inserts, updates and deletes go through the repositories,
 * lookups by id go through the cache manager, and filtered listings are built as LINQ queries and
 * wrapped in a PagedList. Each write stamps RecordUpdateDate and then removes cached entries by
 * the matching key pattern, so later id lookups reload from the repository. Deletes are soft (an
 * IsDeleted flag) unless isHardDelete is passed, and the listings hide flagged rows unless asked.
 * Marking a default account uses either a stored procedure or an in-process loop, depending on
 * settings and provider support.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CaldeTec.Services.BankAccounts
{
    public class BankAccountService : IBankAccountService
    {
        #region Constants

        /// <summary>
        /// Per-id cache key for a bank; bankId 7 gives "TMS.Banks.id-7". BANKS_PATTERN_KEY below is
        /// the leading part of this key, so removing by that pattern drops every cached bank lookup
        /// at once.
        /// </summary>
        private const string BANKS_BY_ID_KEY = "TMS.Banks.id-{0}";
        private const string BANKS_PATTERN_KEY = "TMS.Banks.";
        /// <summary>
        /// Same scheme for accounts: id 12 gives "TMS.BankAccounts.id-12", which is cleared through
        /// BANK_ACCOUNTS_PATTERN_KEY on every account write.
        /// </summary>
        private const string BANK_ACCOUNTS_BY_ID_KEY = "TMS.BankAccounts.id-{0}";
        private const string BANK_ACCOUNTS_PATTERN_KEY = "TMS.BankAccounts.";

        #endregion


        private readonly IRepository<Bank> _bankRepository;
        private readonly IRepository<BankAccount> _bankAccountRepository;
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// The data provider, db context, work context and settings are used only by
        /// SetDefaultBankAccount, to choose the stored-procedure path, build its parameters and
        /// read the acting user's id.
        /// </summary>
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;
        private readonly IWorkContext _workContext;
        private readonly CommonSettings _commonSettings;

        public BankAccountService(IRepository<Bank> bankRepository,
            IRepository<BankAccount> bankAccountRepository,
            ICacheManager cacheManager,
            IDataProvider dataProvider,
            IDbContext dbContext,
            IWorkContext workContext,
            CommonSettings commonSettings)
        {
            this._bankRepository = bankRepository;
            this._bankAccountRepository = bankAccountRepository;
            this._cacheManager = cacheManager;
            this._dataProvider = dataProvider;
            this._dbContext = dbContext;
            this._workContext = workContext;
            this._commonSettings = commonSettings;
        }

        #region Bank

        /// <summary>
        /// Inserts a bank
        /// </summary>
        /// <param name="bank">Bank</param>
        public void InsertBank(Bank bank)
        {
            if (bank == null)
                throw new ArgumentNullException("bank");

            // The timestamp uses local DateTime.Now and is set before the repository call so it is
            // saved with the row.
            bank.RecordUpdateDate = DateTime.Now;
            // The cache is cleared only after Insert returns; if Insert throws, cached entries
            // stay as they were.
            _bankRepository.Insert(bank);

            //clear cache
            _cacheManager.RemoveByPattern(BANKS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the bank
        /// </summary>
        /// <param name="bank">Bank</param>
        public void UpdateBank(Bank bank)
        {
            if (bank == null)
                throw new ArgumentNullException("bank");

            bank.RecordUpdateDate = DateTime.Now;
            _bankRepository.Update(bank);

            //clear cache
            _cacheManager.RemoveByPattern(BANKS_PATTERN_KEY);
        }

        /// <summary>
        /// Delete the bank
        /// </summary>
        /// <param name="bank">Bank</param>
        public void DeleteBank(Bank bank, bool isHardDelete = false)
        {
            if (bank == null)
                throw new ArgumentNullException("bank");

            // Without isHardDelete the row is kept and only flagged, through Update; GetAllBanks
            // then hides it unless showDeleted is true. Either way the bank cache is cleared
            // afterwards.
            if (isHardDelete)
                _bankRepository.Delete(bank);
            else
            {
                //delete
                bank.IsDeleted = true;
                bank.RecordUpdateDate = DateTime.Now;
                _bankRepository.Update(bank);
            }

            //clear cache
            _cacheManager.RemoveByPattern(BANKS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a bank
        /// </summary>
        /// <param name="bankId">Bank identifier</param>
        /// <returns>Bank</returns>
        public Bank GetBankById(int bankId)
        {
            // Zero and negative ids return null without touching the cache or the repository. The
            // repository is reached only through the factory handed to the cache manager under the
            // per-id key.
            if (bankId <= 0)
                return null;

            string key = string.Format(BANKS_BY_ID_KEY, bankId);
            return _cacheManager.Get(key, () => _bankRepository.GetById(bankId));
        }

        /// <summary>
        /// Gets all banks
        /// </summary>
        /// <returns>Banks</returns>
        public IPagedList<Bank> GetAllBanks(string bankName = null, int? operatingCountryId = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
            var query = _bankRepository.Table;

            // With showActive true only active banks are kept; with false no filter is added, so
            // active and inactive banks both come back. showDeleted works the other way: false
            // removes flagged rows, true includes them.
            if (showActive)
                query = query.Where(x => x.IsActive);

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            
            if (!String.IsNullOrWhiteSpace(bankName))
                query = query.Where(x => x.BankName.Contains(bankName));

            // A country id of 0 or less is treated like null and adds no filter.
            if (operatingCountryId.HasValue && operatingCountryId.Value > 0)
                query = query.Where(x => x.OperatingCountryId == operatingCountryId);
            
            // Sorting comes before paging, so pages are cut from the name-ordered list; the
            // default pageSize of Int32.MaxValue returns everything in page 0.
            query = query.OrderBy(x => x.BankName);

            var banks = new PagedList<Bank>(query, pageIndex, pageSize);
            return banks;
        }

        #endregion

        #region Bank Account

        /// <summary>
        /// Inserts a bankAccount
        /// </summary>
        /// <param name="bankAccount">BankAccount</param>
        public void InsertBankAccount(BankAccount bankAccount)
        {
            if (bankAccount == null)
                throw new ArgumentNullException("bankAccount");

            // Same order as for banks: stamp, persist, then clear only the account cache entries.
            bankAccount.RecordUpdateDate = DateTime.Now;
            _bankAccountRepository.Insert(bankAccount);

            //clear cache
            _cacheManager.RemoveByPattern(BANK_ACCOUNTS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the bankAccount
        /// </summary>
        /// <param name="bankAccount">BankAccount</param>
        public void UpdateBankAccount(BankAccount bankAccount)
        {
            if (bankAccount == null)
                throw new ArgumentNullException("bankAccount");

            bankAccount.RecordUpdateDate = DateTime.Now;
            _bankAccountRepository.Update(bankAccount);

            //clear cache
            _cacheManager.RemoveByPattern(BANK_ACCOUNTS_PATTERN_KEY);
        }

        /// <summary>
        /// Delete the bankAccount
        /// </summary>
        /// <param name="bankAccount">BankAccount</param>
        public void DeleteBankAccount(BankAccount bankAccount, bool isHardDelete = false)
        {
            if (bankAccount == null)
                throw new ArgumentNullException("bankAccount");

            // The soft delete sets IsDeleted and calls the repository's Update directly, not
            // UpdateBankAccount, so the cache is cleared just once, at the end.
            if (isHardDelete)
                _bankAccountRepository.Delete(bankAccount);
            else
            {
                //delete
                bankAccount.IsDeleted = true;
                bankAccount.RecordUpdateDate = DateTime.Now;
                _bankAccountRepository.Update(bankAccount);
            }

            //clear cache
            _cacheManager.RemoveByPattern(BANK_ACCOUNTS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a bankAccount
        /// </summary>
        /// <param name="bankAccountId">BankAccount identifier</param>
        /// <returns>BankAccount</returns>
        public BankAccount GetBankAccountById(int bankAccountId)
        {
            // Same guard and cache lookup as GetBankById, with the account key format.
            if (bankAccountId <= 0)
                return null;

            string key = string.Format(BANK_ACCOUNTS_BY_ID_KEY, bankAccountId);
            return _cacheManager.Get(key, () => _bankAccountRepository.GetById(bankAccountId));
        }

        /// <summary>
        /// Gets all bank accounts
        /// </summary>
        /// <returns>BankAccount</returns>
        public IPagedList<BankAccount> GetAllBankAccounts(int? bankId = null,
            string bankAccountName = null, string bankBranchName = null, string bankBranchCode = null, string bankAccountNumber = null,
            string bankAccountIban = null, string bankAccountSwiftCode = null, string bankAccountOwnerName = null,
            int? bankBranchCountryId = null, int? bankBranchCityId = null, int? bankBranchTownId = null,
            bool? isDefault = null,
            bool showActive = true, bool showDeleted = false,
            int pageIndex = 0, int pageSize = Int32.MaxValue)
        {

            var query = _bankAccountRepository.Table;

            if (showActive)
                query = query.Where(x => x.IsActive);

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // Unlike the country filter in GetAllBanks, any supplied bankId is applied, including
            // 0, which matches only accounts whose BankId is 0.
            if (bankId.HasValue)
                query = query.Where(x => x.BankId == bankId.Value);

            // These text filters use Contains on the values as given, with no trimming or
            // lower-casing here, unlike GetBankAccounts.
            if (!String.IsNullOrWhiteSpace(bankAccountName))
                query = query.Where(x => x.BankAccountName.Contains(bankAccountName));

            if (!String.IsNullOrWhiteSpace(bankBranchName))
                query = query.Where(x => x.BankBranchName.Contains(bankBranchName));

            if (!String.IsNullOrWhiteSpace(bankBranchCode))
                query = query.Where(x => x.BankBranchCode.Contains(bankBranchCode));

            if (!String.IsNullOrWhiteSpace(bankAccountNumber))
                query = query.Where(x => x.BankAccountNumber.Contains(bankAccountNumber));

            if (!String.IsNullOrWhiteSpace(bankAccountIban))
                query = query.Where(x => x.BankAccountIban.Contains(bankAccountIban));

            if (!String.IsNullOrWhiteSpace(bankAccountSwiftCode))
                query = query.Where(x => x.BankAccountSwiftCode.Contains(bankAccountSwiftCode));

            if (!String.IsNullOrWhiteSpace(bankAccountOwnerName))
                query = query.Where(x => x.BankAccountOwnerName.Contains(bankAccountOwnerName));
            
            if (bankBranchCountryId.HasValue)
                query = query.Where(x => x.BankBranchCountryId == bankBranchCountryId);

            if (bankBranchCityId.HasValue)
                query = query.Where(x => x.BankBranchCityId == bankBranchCityId);

            if (bankBranchTownId.HasValue)
                query = query.Where(x => x.BankBranchTownId == bankBranchTownId);

            // A null isDefault skips the filter; true or false keeps only accounts with that flag.
            if (isDefault.HasValue)
                query = query.Where(x => x.IsDefault == isDefault.Value);

            // Ordering uses the related Bank's name, then the account name, before paging.
            query = query.OrderBy(x => x.Bank.BankName).ThenBy(x => x.BankAccountName);

            var bankAccounts = new PagedList<BankAccount>(query, pageIndex, pageSize);
            return bankAccounts;
        }

        /// <summary>
        /// Set default bank account
        /// </summary>
        /// <param name="defaultBankAccountId">Default BankAccount Id</param>
        public void SetDefaultBankAccount(int defaultBankAccountId)
        {
            // Both the setting and the provider must allow stored procedures; otherwise the loop
            // in the else branch runs.
            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //stored procedures are enabled and supported by the database. 
                var bankAccountIdParameter = _dataProvider.GetParameter();
                // Parameter names match the @bankAccountId and @currentUserId placeholders in the
                // EXEC text below.
                bankAccountIdParameter.ParameterName = "bankAccountId";
                bankAccountIdParameter.DbType = DbType.Int32;
                bankAccountIdParameter.Value = defaultBankAccountId;

                var currentUserIdParameter = _dataProvider.GetParameter();
                currentUserIdParameter.ParameterName = "currentUserId";
                currentUserIdParameter.DbType = DbType.Int32;
                // Needs a current user on the work context; that user's id is passed to the
                // procedure.
                currentUserIdParameter.Value = _workContext.CurrentUser.Id;

                //invoke stored procedure
                _dbContext.ExecuteSqlCommand(
                    "EXEC [SP_SetDefaultBankAccount] @bankAccountId, @currentUserId",
                    false, 600, bankAccountIdParameter, currentUserIdParameter);
            }
            else
            {
                //stored procedures aren't supported
                var defaultBankAccounts = _bankAccountRepository.Table.Where(x => x.Id != defaultBankAccountId);
                // The query selects every other account, with no active or deleted filter, and
                // each one is saved through UpdateBankAccount, so each gets a new RecordUpdateDate
                // and causes its own account cache clear. In this branch the chosen account's own
                // IsDefault is not changed.
                foreach (BankAccount passiveBankAccount in defaultBankAccounts)
                {
                    passiveBankAccount.IsDefault = false;
                    passiveBankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    UpdateBankAccount(passiveBankAccount);
                }
            }
        }

        /// <summary>
        /// Gets all bank accounts
        /// </summary>
        /// <returns>BankAccounts</returns>
        public IPagedList<BankAccount> GetBankAccounts(List<int> bankAccountIdList = null, string bankAccountName = null, 
            string bankAccountOwnerName = null, string bankAccountIban = null, int pageIndex = 0, int pageSize = Int32.MaxValue)
        {
          
            // Deleted rows are always excluded here and there is no active filter, so inactive
            // accounts are returned. An empty id list adds a filter that no row meets, so nothing
            // comes back.
            var query = _bankAccountRepository.Table;
            
            query = query.Where(x => !x.IsDeleted);
            // When a list is supplied, only accounts whose id is in it are returned.
            if (bankAccountIdList != null)
                query = query.Where(x => bankAccountIdList.Contains(x.Id));

            // Both the column and the trimmed search text are lower-cased, so a bankAccountName of
            // " Main " matches "MAIN EUR".
            if (!String.IsNullOrWhiteSpace(bankAccountName))
                query = query.Where(x => x.BankAccountName.ToLower().Contains((bankAccountName.Trim().ToLower())));

            if (!String.IsNullOrWhiteSpace(bankAccountOwnerName))
                query = query.Where(x => x.BankAccountOwnerName.ToLower().Contains((bankAccountOwnerName.Trim().ToLower())));

            if (!String.IsNullOrWhiteSpace(bankAccountIban))
                query = query.Where(x => x.BankAccountIban.ToLower().Contains((bankAccountIban.Trim().ToLower())));
            
            query = query.OrderBy(x => x.Bank.BankName).ThenBy(x => x.BankAccountName);

            var bankAccounts = new PagedList<BankAccount>(query, pageIndex, pageSize);
            return bankAccounts;
        }

        #endregion
    }
}
