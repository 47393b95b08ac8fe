/*
 * Integration tests of the service layer that resolve real services from the engine container and
 * check stored rows or returned values. IClassFixture makes xUnit build one TestDatabase before
 * the first test, which drops and recreates the database, initializes the engine and starts the
 * SMTP and exchange-rate servers. All tests then share that database, that container and the
 * static TestWorkContext, so rows and a working language set by one test stay for the others. Each
 * test therefore uses its own e-mails and names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Tasks;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Data;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Directory;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Users;
using OfficeOpenXml;
using Xunit;

namespace CaldeTec.Services.Tests
{
    /// <summary>
    /// The fixture's constructor runs once per class, not once per test, so every test here depends
    /// on EngineContext.Initialize having already been called by it.
    /// </summary>
    public class ServiceRulesTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// Works only after EngineContext.Initialize; the container it reaches is the one
        /// TestDependencyRegistrar filled.
        /// </summary>
        private static T Resolve<T>() where T : class => EngineContext.Current.Resolve<T>();

        private static IRepository<T> Repository<T>() where T : BaseEntity => Resolve<IRepository<T>>();

        /// <summary>
        /// Inserts an active user with exactly one role, found by its system name; later steps look
        /// the user up by this e-mail.
        /// </summary>
        private static User NewUser(string email, string roleSystemName)
        {
            var user = new User { Email = email, IsActive = true, UserAddedDate = DateTime.Today, LastActivityDate = DateTime.Today };
            user.UserRoles.Add(Resolve<IUserService>().GetUserRoleBySystemName(roleSystemName));
            Repository<User>().Insert(user);
            return user;
        }

        [Fact]
        public void PermissionIsGrantedByRoleAndRefusedWithout()
        {
            var permissions = Resolve<IPermissionService>();
            var admin = NewUser("admin@example.com", SystemUserRoleNames.SystemAdministrator);
            var operational = NewUser("operator@example.com", SystemUserRoleNames.Operational);

            // Whether a role holds a permission comes from the seeded role and permission rows:
            // the administrator role must have ManageCountries, and the operational role must have
            // SystemAccess but not ManageCountries.
            Assert.True(permissions.Authorize(StandardPermissionProvider.ManageCountries, admin));
            Assert.True(permissions.Authorize(StandardPermissionProvider.SystemAccess, operational));
            Assert.False(permissions.Authorize(StandardPermissionProvider.ManageCountries, operational));
        }

        [Theory]
        [InlineData(PasswordFormat.Clear)]
        [InlineData(PasswordFormat.Hashed)]
        [InlineData(PasswordFormat.Encrypted)]
        public void PasswordIsCheckedInItsFormat(PasswordFormat format)
        {
            // The enum name becomes part of the e-mail, so each of the three runs gets its own
            // user.
            var email = format + "@example.com";
            NewUser(email, SystemUserRoleNames.Operational);
            var registration = Resolve<IUserRegistrationService>();

            Assert.True(registration.ChangePassword(new ChangePasswordRequest(email, false, format, "s3cret!")).Success);

            var stored = Resolve<IUserService>().GetUserByEmail(email);
            // Only the Clear format may store the plain password; for Hashed and Encrypted the
            // stored value must differ from it.
            Assert.Equal(format == PasswordFormat.Clear, stored.Password == "s3cret!");
            Assert.Equal(UserLoginResults.Successful, registration.ValidateUser(email, "s3cret!"));
            // A password that differs by one character must be refused as WrongPassword, not as
            // any other result.
            Assert.Equal(UserLoginResults.WrongPassword, registration.ValidateUser(email, "s3cret?"));
        }

        [Fact]
        public void SettingsAreSavedAndLoadedByClassAndProperty()
        {
            // Each property is stored as its own row, named by the lower-cased class and property:
            // LogoPictureId 7 becomes the row "pdfsettings.logopictureid" with the value "7".
            Resolve<ISettingService>().SaveSetting(new PdfSettings { LogoPictureId = 7, LetterPageSizeEnabled = true, FontFileName = "OpenSans.ttf" });

            Assert.Equal("7", Repository<Setting>().Table.Single(s => s.Name == "pdfsettings.logopictureid").Value);
            // Clearing the cache makes the load below depend on the stored rows rather than on
            // anything cached by the save.
            Resolve<ICacheManager>().Clear();
            var loaded = Resolve<ISettingService>().LoadSetting<PdfSettings>();
            Assert.Equal(7, loaded.LogoPictureId);
            Assert.True(loaded.LetterPageSizeEnabled);
            Assert.Equal("OpenSans.ttf", loaded.FontFileName);
        }

        [Fact]
        public void LocalizationFallsBackToTheKey()
        {
            var language = new Language { Name = "Türkçe", LanguageCulture = "tr-TR", UniqueSeoCode = "tr", Published = true };
            Repository<Language>().Insert(language);
            Repository<LocaleStringResource>().Insert(new LocaleStringResource { LanguageId = language.Id, ResourceName = "Common.Save", ResourceValue = "Kaydet" });
            // This sets the language on the shared static work context, so it stays the working
            // language for every later test in this class.
            TestWorkContext.Instance.WorkingLanguage = language;
            var localization = Resolve<ILocalizationService>();

            // The resource was stored as "Common.Save" and is asked for as "common.save", so the
            // lookup must ignore case.
            Assert.Equal("Kaydet", localization.GetResource("common.save"));
            // An unknown resource name comes back unchanged instead of as null or empty.
            Assert.Equal("Common.Missing", localization.GetResource("Common.Missing"));
        }

        [Fact]
        public void FirstTransportOrderNumberOfTheMonthIsOne()
        {
            // The expected number is "TE", then the two-digit year, the two-digit month and a
            // six-digit sequence. The sequence must be 000001, so no order may be numbered yet for
            // the current month.
            Assert.Equal($"TE{DateTime.Today:yy}{DateTime.Today:MM}000001", Resolve<ITransportOrderService>().GetCurrentTransportOrderNumber());
        }

        [Fact]
        public void RequestsBegunTogetherGetDifferentTransportRequestNumbers()
        {
            // Two separately resolved services each ask for a number without saving anything, so
            // asking for a number must itself change what the next call gets.
            var first = Resolve<ITransportRequestService>();
            var second = Resolve<ITransportRequestService>();
            Assert.NotEqual(first.GetCurrentTransportRequestNumber(), second.GetCurrentTransportRequestNumber());
        }

        [Fact]
        public void CountrySearchPagesTheActiveMatchesByName()
        {
            // Finland, Iceland, Poland and Ireland contain "land", but Portugal does not.
            // Greenland does too but is inactive, so it must not count. The assertion also needs
            // no other active country name containing "land" to exist.
            foreach (var name in new[] { "Finland", "Iceland", "Poland", "Ireland", "Portugal" })
                Repository<Country>().Insert(new Country { CountryName = name, IsActive = true });
            Repository<Country>().Insert(new Country { CountryName = "Greenland", IsActive = false });

            // The page index is zero-based. The four matches sorted by name are Finland, Iceland,
            // Ireland and Poland, so index 1 with size 2 is the second page: Ireland and Poland.
            var page = Resolve<ICountryService>().GetAllCountries("land", true, 1, 2);

            Assert.Equal(4, page.TotalCount);
            Assert.Equal(new[] { "Ireland", "Poland" }, page.Select(c => c.CountryName).ToArray());
        }

        [Fact]
        public void ScheduleTaskRunsItsTypeAndRecordsTheRun()
        {
            // The row is stored disabled, so only the Task wrapper below, enabled in memory, makes
            // it run.
            var row = new ScheduleTask { Name = "Clear cache", Seconds = 600, Type = "CaldeTec.Services.Caching.ClearCacheTask, CaldeTec.Services", Enabled = false };
            Resolve<IScheduleTaskService>().InsertTask(row);

            new Task(row) { Enabled = true }.Execute(true, false);

            // The run must log "<task name> --> task started." and stamp both LastStart and
            // LastEnd on the stored row.
            Assert.Contains(Repository<Log>().Table.ToList(), l => l.ShortMessage == "Clear cache --> task started.");
            var stored = Resolve<IScheduleTaskService>().GetTaskById(row.Id);
            Assert.NotNull(stored.LastStart);
            Assert.NotNull(stored.LastEnd);
        }

        [Fact]
        public void InsertedEntityReachesTheConsumersOfTheContainer()
        {
            var country = new Country { CountryName = "Atlantis", IsActive = true };

            // Inserting through the service publishes EntityInserted<Country>; the registrar
            // registered CountryConsumer.Instance for it, and Assert.Same checks that the object
            // passed along is the very one inserted.
            Resolve<ICountryService>().InsertCountry(country);

            Assert.Same(country, CountryConsumer.Instance.Last);
        }

        [Fact]
        public void QueuedEmailIsSentThroughTheAccountsSmtpServer()
        {
            // Port 2525 is the local SMTP server that the fixture starts.
            var account = new EmailAccount { Email = "tms@example.com", DisplayName = "TMS", OutgoingHost = "127.0.0.1", OutgoingPort = 2525 };
            Repository<EmailAccount>().Insert(account);
            var email = new QueuedEmail { From = account.Email, To = "driver@example.com", Subject = "Order", Body = "<p>Ready</p>", CreatedOn = DateTime.Now, EmailAccountId = account.Id };
            Resolve<IQueuedEmailService>().InsertQueuedEmail(email);

            // Takes the send task from the container's ITask list, so the task is built with the
            // same dependencies the engine gives it.
            Resolve<IEnumerable<ITask>>().OfType<QueuedMessagesSendTask>().Single().Execute();

            var sent = Resolve<IQueuedEmailService>().GetQueuedEmailById(email.Id);
            Assert.NotNull(sent.SentOn);
            // One successful run must set SentOn and count exactly one try.
            Assert.Equal(1, sent.SentTries);
        }

        [Fact]
        public void ExportsGiveAWorkbookForNoRowsAndTollsWithoutTheStationCount()
        {
            var exports = Resolve<IExportManager>();
            // An empty list still has to yield a valid workbook with one worksheet.
            using (var rateCards = new ExcelPackage(new MemoryStream(exports.ExportCustomerRateCardsToXlsx(new List<CustomerRateCard>()))))
                Assert.Equal(1, rateCards.Workbook.Worksheets.Count);

            var detail = new CustomerClearanceDetails { VehiclePlateNumber = "34ABC123", PriceTypeName = "Km", ActualDistance = 100, SettlementAmount = 500, RoadTicket = 40, BridgeTicket = 10, UnloadingTransportDestinationCount = 2 };
            // Cell row 2, column 7 of the first sheet must hold RoadTicket plus BridgeTicket, 40 +
            // 10 = 50, not multiplied by the two unloading destinations.
            using (var clearance = new ExcelPackage(new MemoryStream(exports.ExportEVECustomerClearanceDetailsToXlsx(new[] { detail }))))
                Assert.Equal(50m, Convert.ToDecimal(clearance.Workbook.Worksheets[1].Cells[2, 7].Value));
        }

        [Fact]
        public void ExchangeRatesAreUpdatedFromTheListOfTheSetting()
        {
            var settings = Resolve<ISettingService>();
            settings.SetSetting("currencysettings.autoupdateenabled", true);
            // Points the rate update at the exchange-rate server on local port 8095 that the
            // fixture starts.
            settings.SetSetting(ExchangeRateProvider.UrlSettingKey, "http://127.0.0.1:8095/");

            Resolve<IEnumerable<ITask>>().OfType<UpdateExchangeRateTask>().Single().Execute();

            var usd = Resolve<ICurrencyService>().GetCurrencyByCode("USD");
            // The updated USD rate has to fall strictly between 0 and 1, and UpdatedOn has to be
            // set.
            Assert.InRange(usd.Rate, 0.0001m, 0.9999m);
            Assert.NotNull(usd.UpdatedOn);
        }
    }
}
