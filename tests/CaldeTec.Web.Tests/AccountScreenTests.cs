/*
 * Drives the bank and current-account admin screens end to end over HTTP: the client from
 * AdminScreen.SignedIn posts forms and reads pages and grid JSON back. Each test names its records
 * with the current UTC tick count, so its rows can't clash with earlier runs in the one shared
 * database. It then finds their ids in list answers by that exact quoted name. The bank test
 * creates a bank, rejects a duplicate and blank names, edits it, adds a default account and checks
 * a registered company's user can't see it, then deletes the account before the bank. The
 * current-account test creates an account, edits it through its scraped form, links and unlinks a
 * bank account, and exports the list. NewBank and Country supply a fresh bank and a country id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The account screens over HTTP: banks and their accounts, current accounts with their bank
    /// accounts and transactions
    /// </summary>
    public class AccountScreenTests : IClassFixture<AdminProgram>
    {
        /// <summary>
        /// The text a successfully saved form shows. It is taken from DirectoryScreenTests, so
        /// these screen tests all check one marker.
        /// </summary>
        private const string Saved = DirectoryScreenTests.Saved;

        [Fact]
        public void BankIsCreatedWithADefaultAccountShownEditedAndDeleted()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"bankaccount-grid\"", AdminScreen.Get(client, "/BankAccount/Banks"));
                // The tick suffix makes the name unique per run. For example, ticks
                // 638500000012345678 give BANK638500000012345678, and the IBAN below uses the last
                // 10 characters, TR0012345678.
                var name = "BANK" + DateTime.UtcNow.Ticks;
                var bank = NewBank(client, name);
                // The bank now exists, so posting the same name again must come back with a
                // summary error rather than a save.
                Assert.Contains("validation-summary-errors", AdminScreen.Post(client, "/BankAccount/CreateBank", "BankName", name, "OperatingCountryId", Country(client), "IsActive", "true", "save", ""));
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/BankAccount/CreateBank", "BankName", "", "OperatingCountryId", Country(client), "IsActive", "true", "save", ""));
                // A blank name is refused on edit as well as on create, with an error on the field
                // itself.
                Assert.Contains("field-validation-error", AdminScreen.Post(client, "/BankAccount/EditBank", "Id", bank, "BankName", "", "OperatingCountryId", Country(client), "IsActive", "true", "save", ""));
                // The edit page is opened before posting, as a user would, and its answer is not
                // checked.
                AdminScreen.Get(client, "/BankAccount/EditBank/" + bank);
                Assert.Contains(Saved, AdminScreen.Post(client, "/BankAccount/EditBank", "Id", bank, "BankName", name + "E", "OperatingCountryId", Country(client), "IsActive", "true", "save", ""));

                AdminScreen.Get(client, "/BankAccount/CreateBankAccount");
                // Kept as name/value pairs so the edit below can reuse it. Index 3 holds the
                // account name.
                var account = new[] { "BankId", bank, "BankAccountName", name, "BankAccountIban", "TR" + name.Substring(name.Length - 10), "BankAccountNumber", "1", "IsDefault", "true", "IsActive", "true" };
                Assert.Contains(Saved, AdminScreen.Post(client, "/BankAccount/CreateBankAccount", DestinationScreenTests.Join(account, "save", "")));
                var accounts = AdminScreen.Post(client, "/BankAccount/BankAccountList?bankId=" + bank);
                Assert.Contains("\"IsDefault\":true", accounts);
                // The row is matched on the exact quoted name, so rows from other runs don't
                // match.
                var id = AdminScreen.IdOfRow(accounts, "\"BankAccountName\":\"" + name + "\"");
                Assert.Contains("id=\"bankaccount-grid\"", AdminScreen.Get(client, "/BankAccount/BankDetail/" + bank));
                Assert.Contains(name, AdminScreen.Get(client, "/BankAccount/BankAccountDetail/" + id));
                AdminScreen.Get(client, "/BankAccount/EditBankAccount/" + id);
                // The Id pair comes first, then the account pairs, where only index 3, the name,
                // gets an E suffix, then save.
                Assert.Contains(Saved, AdminScreen.Post(client, "/BankAccount/EditBankAccount", DestinationScreenTests.Join(new[] { "Id", id }, account.Select((v, i) => i == 3 ? v + "E" : v).Concat(new[] { "save", "" }).ToArray())));
                Assert.Contains(name + "E", AdminScreen.Post(client, "/BankAccount/AllBankAccounts", "bankId", bank, "addSelectBankItem", "false", "addAllItem", "false"));
                string email;
                // The new user's client is disposed after this one check.
                using (var other = AdminScreen.Register(out email)) // a registered company's user has no bank account or invoice permission
                    Assert.DoesNotContain(name + "E", AdminScreen.Post(other, "/BankAccount/AllBankAccounts", "bankId", bank, "addSelectBankItem", "false", "addAllItem", "false"));
                // The account is deleted first; the bank goes afterwards through DeleteItem.
                AdminScreen.Post(client, "/BankAccount/BankAccountDelete?bankId=" + bank, "id", id);
                // Checking for the plain name also rules out the renamed name+E, since it contains
                // the plain name.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/BankAccount/BankAccountList?bankId=" + bank));
                Assert.Contains(":true", AdminScreen.Post(client, "/BankAccount/DeleteItem", "id", bank));
                // The bank was renamed to name+E, which contains name, so this also shows the
                // renamed bank has left the drop-down feed.
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/BankAccount/AllBanks", "label", "", "selectedId", "0"));
            }
        }

        [Fact]
        public void CurrentAccountIsCreatedEditedGivenABankAccountAndExported()
        {
            using (var client = AdminScreen.SignedIn())
            {
                Assert.Contains("id=\"currentaccount-grid\"", AdminScreen.Get(client, "/CurrentAccount/List"));
                // The create page must carry the field that copies from MobilePhone.
                Assert.Contains("data-copy-of=\"MobilePhone\"", AdminScreen.Get(client, "/CurrentAccount/Create"));
                var name = "Cari" + DateTime.UtcNow.Ticks;
                var town = DirectoryScreenTests.NewTown(client);
                // NationalId is the last 11 characters of the tick-based name, all digits. For
                // example, Cari638500000012345678 gives 00012345678. town[1] and town[2] are the
                // city and town ids of a new town.
                Assert.Contains(Saved, AdminScreen.Post(client, "/CurrentAccount/Create", "Name", name, "Email", "cari@caldetec.test", "GenderId", "3", "NationalId", name.Substring(name.Length - 11), "Address1", "Adres",
                    "City1Code", town[1], "Town1Code", town[2], "Phone", "2125550000", "FormattedPhone", "2125550000", "save", ""));
                // Rows are searched by name, and only the exact quoted name counts as a match.
                var id = AdminScreen.IdOfRow(AdminScreen.Post(client, "/CurrentAccount/CurrentAccountDataList", "SearchName", name), "\"Name\":\"" + name + "\"");

                var edit = AdminScreen.Get(client, "/CurrentAccount/Edit/" + id);
                Assert.Contains("id=\"currentaccount-transaction-grid\"", edit);
                // The form is read from the edit page, so every current value is posted back and
                // only Name changes.
                var fields = AdminScreen.FormOf(edit, "currentaccount-form");
                AdminScreen.Set(fields, "Name", name + "E");
                AdminScreen.Set(fields, "save", "");
                // Posted directly because fields is the scraped list, not a pairs array.
                Assert.Contains(Saved, client.PostAsync("/CurrentAccount/Edit", new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result);
                // Searching by the old name still finds the renamed row, because the old name is
                // its prefix.
                Assert.Contains("\"Name\":\"" + name + "E\"", AdminScreen.Post(client, "/CurrentAccount/CurrentAccountDataList", "SearchName", name));
                edit = AdminScreen.Get(client, "/CurrentAccount/Edit/" + id);
                // The city and town chosen at creation must still be selected after a save that
                // only changed the name.
                Assert.Equal(new[] { town[1], town[2] }, new[] { CustomerScreenTests.Selected(edit, "City1Code"), CustomerScreenTests.Selected(edit, "Town1Code") });
                Assert.Contains(name + "E", AdminScreen.Post(client, "/CurrentAccount/AllCurrentAccounts", "label", ""));

                var bank = NewBank(client, "BANK" + DateTime.UtcNow.Ticks);
                // The answer only has to contain true for the link to count as made.
                Assert.Contains("true", AdminScreen.Post(client, "/CurrentAccount/InsertCurrentAccountBankAccount?currentAccountId=" + id, "BankId", bank, "BankAccountName", name,
                    "BankAccountIban", "TR" + name.Substring(name.Length - 10), "BankAccountOwnerName", name));
                // The linked bank accounts are listed for this current account, and the new one is
                // found by its exact name.
                var accounts = AdminScreen.Post(client, "/CurrentAccount/CurrentAccountReleatedWithBankAccountDataList?currentAccountId=" + id);
                var account = AdminScreen.IdOfRow(accounts, "\"BankAccountName\":\"" + name + "\"");
                AdminScreen.Post(client, "/CurrentAccount/CurrentAccountBankAccountDelete?currentAccountId=" + id, "id", account);
                Assert.DoesNotContain(name, AdminScreen.Post(client, "/CurrentAccount/CurrentAccountReleatedWithBankAccountDataList?currentAccountId=" + id));
                // No transactions are made in this test, so the transaction list must report a
                // total of zero.
                Assert.Contains("\"Total\":0", AdminScreen.Post(client, "/CurrentAccountTransaction/CurrentAccountTransactionDataList?currentAccountId=" + id));

                var export = client.PostAsync("/CurrentAccount/List", new FormUrlEncodedContent(new Dictionary<string, string> { { "SearchName", name }, { "exportexcel-all", "" } })).Result;
                // Only the first two bytes of the export are compared with a fixed pair. The rest
                // of the file is not read.
                Assert.Equal(new byte[] { 0x50, 0x4b }, export.Content.ReadAsByteArrayAsync().Result.Take(2));
            }
        }

        /// <summary>
        /// A new bank made through its form; returns its id
        /// </summary>
        internal static string NewBank(HttpClient client, string name)
        {
            // The create page is opened first, as a user would, and its answer is not checked.
            AdminScreen.Get(client, "/BankAccount/CreateBank");
            Assert.Contains(Saved, AdminScreen.Post(client, "/BankAccount/CreateBank", "BankName", name, "OperatingCountryId", Country(client), "IsActive", "true", "save", ""));
            // Up to 1000 banks are asked for in one page with no name filter, and the row with the
            // exact name gives the id.
            return AdminScreen.IdOfRow(AdminScreen.Post(client, "/BankAccount/BankList", "size", "1000"), "\"BankName\":\"" + name + "\"");
        }

        private static string Country(HttpClient client)
        {
            // Fetches the create page again on every call and returns its first OperatingCountryId
            // option.
            return CustomerScreenTests.FirstOption(AdminScreen.Get(client, "/BankAccount/CreateBank"), "OperatingCountryId");
        }
    }
}
