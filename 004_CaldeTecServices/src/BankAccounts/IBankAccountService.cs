/*
 * Declares storage and lookup for banks and for bank accounts. Each has insert, update, delete
 * with an optional hard-delete flag, lookup by id and a paged search. Bank accounts also have a
 * way to mark one account as the default and a second search that takes a list of account ids.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.BankAccounts;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.BankAccounts
{
    public interface IBankAccountService
    {
        void InsertBank(Bank bank);

        void UpdateBank(Bank bank);
        /// <summary>
        /// isHardDelete defaults to false, so a call that leaves it out asks for the non-hard
        /// delete; DeleteBankAccount works the same way.
        /// </summary>
        void DeleteBank(Bank bank, bool isHardDelete = false);

        Bank GetBankById(int bankId);

        IPagedList<Bank> GetAllBanks(string bankName = null, int? operatingCountryId = null,
            bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertBankAccount(BankAccount bankAccount);

        void UpdateBankAccount(BankAccount bankAccount);
        void DeleteBankAccount(BankAccount bankAccount, bool isHardDelete = false);

        BankAccount GetBankAccountById(int bankAccountId);

        /// <summary>
        /// Every filter has a default, so callers name only the criteria they need. isDefault is
        /// nullable and starts as null, while showActive and showDeleted are plain bools that
        /// default to true and false.
        /// </summary>
        IPagedList<BankAccount> GetAllBankAccounts(int? bankId = null,
        string bankAccountName = null,
        string bankBranchName = null,
        string bankBranchCode = null,
        string bankAccountNumber = null,
        string bankAccountIban = null,
        string bankAccountSwiftCode = null,
        string bankAccountOwnerName = null,
        int? bankBranchCountryId = null,
        int? bankBranchCityId = null,
        int? bankBranchTownId = null,
        bool? isDefault = null,
        bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

        void SetDefaultBankAccount(int defaultBankAccountId);

        /// <summary>
        /// Here the accounts are picked by a list of ids instead of one bankId, and only name,
        /// owner and IBAN are offered as text filters.
        /// </summary>
        IPagedList<BankAccount> GetBankAccounts(List<int> bankAccountIdList = null, string bankAccountName = null, string bankAccountOwnerName = null,
            string bankAccountIban = null, int pageIndex = 0, int pageSize = Int32.MaxValue);
    }
}
