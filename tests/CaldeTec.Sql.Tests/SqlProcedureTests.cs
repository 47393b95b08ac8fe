/*
 * Runs the MariaDB procedures and functions through the services that call them, on a database
 * that the SqlTestDatabase fixture drops, rebuilds and fills once per class. Each test builds its
 * service by hand from an AppObjectContext on the test connection, EfRepository instances, a new
 * MemoryCacheManager and CommonSettings with stored procedures enabled. It then calls one method
 * and reads the effect back with raw SQL through the same context. All tests share the one
 * database, so rows one test changes remain changed for the tests that follow.
 */
using System;
using System.IO;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Membership;
using CaldeTec.Services.TransportOrders.Concrete;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Concrete;
using CaldeTec.Services.Users;
using MySql.Data.MySqlClient;
using Xunit;

namespace CaldeTec.Sql.Tests
{
    /// <summary>
    /// Creates caldetec_test_sql anew through the data provider (schema, Sql/Procedures) and adds
    /// the rows of TestData.sql, once for the tests of this class.
    /// </summary>
    public class SqlTestDatabase
    {
        /// <summary>
        /// Every context and command in this file connects through this database name.
        /// </summary>
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=caldetec_test_sql;Uid=caldetec;Pwd=caldetec;";

        /// <summary>
        /// xUnit calls this once, before the first test of SqlProcedureTests.
        /// </summary>
        public SqlTestDatabase()
        {
            // This connection names no database, so it can open even when caldetec_test_sql does
            // not exist yet, and can then drop it.
            using (var connection = new MySqlConnection(AppCollationInterceptor.AddTo("Server=127.0.0.1;Port=3306;Uid=caldetec;Pwd=caldetec;")))
            {
                connection.Open();
                // IF EXISTS lets the very first run on an empty server get through this step.
                new MySqlCommand("DROP DATABASE IF EXISTS caldetec_test_sql", connection).ExecuteNonQuery();
            }
            // The schema and procedures are built only after the drop, so they always start on an
            // empty database.
            new MariaDbDataProvider().InitDatabase(ConnectionString);
            // CodeBase is a file URI of the test assembly; TestData.sql is looked for in that
            // assembly's folder, so it must be copied to the build output.
            var testData = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SqlTestDatabase).Assembly.CodeBase).LocalPath), "TestData.sql");
            // The whole file runs as a single command over one connection.
            Execute(File.ReadAllText(testData));
        }

        /// <summary>
        /// Opens a new connection for each call and runs the sql as one non-query, with the
        /// parameters added as given.
        /// </summary>
        public static void Execute(string sql, params MySqlParameter[] parameters)
        {
            // AllowUserVariables lets the sql use MySQL @variables; without it, MySql.Data treats
            // an @name it has no parameter for as an error.
            var builder = new MySqlConnectionStringBuilder(AppCollationInterceptor.AddTo(ConnectionString)) { AllowUserVariables = true };
            using (var connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// The work context of a signed-in user, as the web program hands it to the services.
    /// </summary>
    public class TestWorkContext : IWorkContext
    {
        /// <summary>
        /// Services read the acting user from here; the tests below set a user with Id 7 and expect
        /// that id stamped on the rows a service changes.
        /// </summary>
        public User CurrentUser { get; set; }
        public Language WorkingLanguage { get; set; }
        public Currency WorkingCurrency { get; set; }
    }

    /// <summary>
    /// The MariaDB procedures and functions of 003 Sql/Procedures, run through the services that call them.
    /// </summary>
    public class SqlProcedureTests : IClassFixture<SqlTestDatabase>
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this context and the fields below are new
        /// per test, while the database stays shared.
        /// </summary>
        private readonly AppObjectContext _context = new AppObjectContext(SqlTestDatabase.ConnectionString);
        private readonly MariaDbDataProvider _dataProvider = new MariaDbDataProvider();
        /// <summary>
        /// Switches the services onto their stored-procedure path, which is the path these tests
        /// check.
        /// </summary>
        private readonly CommonSettings _commonSettings = new CommonSettings { UseStoredProceduresIfSupported = true };
        /// <summary>
        /// Id 7 is the user that BankAccountService is expected to stamp in LastUpdatedByUserId.
        /// </summary>
        private readonly TestWorkContext _workContext = new TestWorkContext { CurrentUser = new User { Id = 7 } };

        /// <summary>
        /// Single throws when the query returns no row or several, so a missing row fails the test
        /// right there.
        /// </summary>
        private T Scalar<T>(string sql, params object[] parameters)
        {
            return _context.SqlQuery<T>(sql, parameters).Single();
        }

        [Fact]
        public void CalculateClearanceSettlesTwoOrdersFromRateCardsAndBonusStation()
        {
            var service = new CustomerClearanceService(new EfRepository<CustomerClearance>(_context), new MemoryCacheManager(), _dataProvider, _context, _commonSettings);

            // CalculateClearance returns a text, and "OK" is what clearance 1 must give.
            Assert.Equal("OK", service.CalculateClearance(1));

            // Order 1 goes to two stops, the furthest (120 km) priced 1100 by the narrower March
            // card, plus 40 toll, 60 bridge expense and one station bonus of 75; order 2 is priced
            // per km by the range card (50 km at 5). Orders 3 (April), 4 (deleted), 5 (cancelled) stay out.
            var details = ((ICustomerClearanceService)service).GetCustomerClearanceDetails(1);
            // The details come back in order id order, and only orders 1 and 2 are included.
            Assert.Equal(new[] { 1, 2 }, details.Select(d => d.Id).ToArray());
            var first = details[0];
            Assert.Equal("Store B", first.DestinationName);
            Assert.Equal(120m, first.DistanceAmount);
            Assert.Equal(300, first.ActualDistance);
            Assert.Equal(1100m, first.SettlementAmount);
            Assert.Equal(800m, first.VehiclePrice);
            // SettlementDiff is the settlement of 1100 minus the vehicle price of 800, which gives
            // 300.
            Assert.Equal(300m, first.SettlementDiff);
            Assert.Equal(40m, first.RoadTicket);
            Assert.Equal(60m, first.BridgeTicket);
            // TotalAmount is 1100 + 40 road + 60 bridge = 1200; the station bonus of 75 is held
            // apart in WaybillStationBonus.
            Assert.Equal(1200m, first.TotalAmount);
            Assert.Equal(2, first.UnloadingTransportDestinationCount);
            Assert.Equal(75m, first.WaybillStationBonus);
            // Order 2 is 50 km at 5 per km, which gives 250.
            Assert.Equal(250m, details[1].SettlementAmount);
            Assert.Equal("Km", details[1].PriceTypeName);

            // Two orders transferred, matching the two detail rows.
            Assert.Equal(2, Scalar<int>("SELECT TotalTransferCount FROM CustomerClearance WHERE Id = 1"));
            // 1200 + 75 + 250 = 1525, so the station bonus counts in the clearance total even
            // though it is left out of the order's TotalAmount.
            Assert.Equal(1525m, Scalar<decimal>("SELECT TotalClearanceAmount FROM CustomerClearance WHERE Id = 1"));
        }

        [Fact]
        public void VehicleClearanceOfOneVehicleComputesItsBalanceFromTheFormulaParameters()
        {
            var service = new TransportVehicleClearanceService(new EfRepository<TransportVehicleClearance>(_context), new MemoryCacheManager(), null, new TransportSettings(), _context);

            // ReRun is called on clearance 5 before any vehicle is calculated; afterwards
            // GetVehicles(5) lists only vehicle 1.
            service.ReRun(5, 9);
            Assert.Equal(new[] { 1 }, service.GetVehicles(5));
            Assert.Equal("OK", service.CalculateVehicleClearance(5, 1));
            // Vehicle 2 is not in the clearance, so its calculation returns a message starting
            // "Vehicle " instead of "OK".
            Assert.StartsWith("Vehicle ", service.CalculateVehicleClearance(5, 2));

            // Wage 36000 for 31/30 months, less 2 out-of-service days at 1200, toll 40, fuel
            // (410 km at 30 l/100 km = 123 l, 100 l bought at 40) 920, station bonus 50, km bonus
            // band 300-999 250, promotions 500 + 70 + 2; less 130 of account expenses.
            var values = _context.SqlQuery<decimal>("SELECT d.CalculatedValue FROM TransportVehicleClearanceBalanceDetail d ORDER BY d.FormulaParameterId").ToArray();
            // 36000 × 31 / 30 = 37200; 2 days × 1200 = 2400; fuel needs 410 × 30 / 100 = 123 l,
            // and the 23 l above the 100 bought at 40 give 920; the promotions add to 500 + 70 + 2
            // = 572.
            Assert.Equal(new[] { 37200m, 2400m, 40m, 920m, 50m, 250m, 572m }, values);
            // 37200 − 2400 + 40 + 920 + 50 + 250 + 572 − 130 = 36502, so the out-of-service amount
            // and the account expenses subtract even though every detail row is stored positive.
            Assert.Equal(36502m, Scalar<decimal>("SELECT TotalClearanceAmount FROM TransportVehicleClearanceBalance WHERE TransportVehicleClearanceId = 5"));
            Assert.Equal(410, Scalar<int>("SELECT TotalActualKM FROM TransportVehicleClearanceBalance WHERE TransportVehicleClearanceId = 5"));
            // Both orders that entered the balance now point to a balance row.
            Assert.Equal(2, Scalar<int>("SELECT COUNT(*) FROM TransportOrder WHERE TransportVehicleClearanceBalanceId IS NOT NULL"));
            // CalculatedVehicle is 1 after the one vehicle that succeeded.
            Assert.Equal(1, Scalar<int>("SELECT CalculatedVehicle FROM TransportVehicleClearance WHERE Id = 5"));
        }

        [Fact]
        public void AcceptingABidDeniesTheOtherBidsOfTheRequest()
        {
            var service = new TransportRequestBiddingService(new EfRepository<TransportRequestBidding>(_context), new EfRepository<TransportRequestBiddingStatus>(_context),
                new MemoryCacheManager(), null, _workContext, _dataProvider, _context);

            service.AcceptTransportRequestBidding(2);

            var statuses = _context.SqlQuery<int>("SELECT TransportRequestBiddingStatusId FROM TransportRequestBidding ORDER BY Id").ToArray();
            // Read by bid id, bid 2 ends at status 2, while bids 1, 3 and 4 end at 3, 4 and 1.
            Assert.Equal(new[] { 3, 2, 4, 1 }, statuses);
        }

        [Fact]
        public void NextTransportOrderNumberFollowsTheHighestOfTheMonth()
        {
            // This is built the same way as the service's number: "TE", the year and the month of
            // today.
            var prefix = $"TE{DateTime.Today:yy}{DateTime.Today:MM}";
            // FOREIGN_KEY_CHECKS = 0 holds only for this session, which closes right after the
            // insert, and lets order 90 go in without its related rows being checked.
            SqlTestDatabase.Execute("SET FOREIGN_KEY_CHECKS = 0; INSERT INTO TransportOrder (Id, TransportRequestId, TransportOrderStatusId, TransportOrderNumber, TransportOrderDate, TransportOrderCreatedDate, TransferTypeId) VALUES (90, 1, 1, @number, NOW(), NOW(), 1)",
                new MySqlParameter("@number", prefix + "000041"));
            var service = new TransportOrderService(new EfRepository<TransportOrder>(_context), new MemoryCacheManager(), null, null, new TransportSettings(), _context);

            // The next counter is the highest of this month plus one: 000041 gives 000042, still
            // six digits.
            Assert.Equal(prefix + "000042", service.GetCurrentTransportOrderNumber());
        }

        [Fact]
        public void SettingADefaultBankAccountClearsTheOthers()
        {
            var service = new BankAccountService(new EfRepository<Bank>(_context), new EfRepository<BankAccount>(_context), new MemoryCacheManager(), _dataProvider, _context, _workContext, _commonSettings);

            service.SetDefaultBankAccount(2);

            // Only account 2 is the default afterwards.
            Assert.Equal(new[] { 0, 1, 0 }, _context.SqlQuery<int>("SELECT IsDefault FROM BankAccount ORDER BY Id").ToArray());
            // Accounts 1 and 3 carry the work context's user 7, while account 2 shows user 1.
            Assert.Equal(new[] { 7, 1, 7 }, _context.SqlQuery<int>("SELECT LastUpdatedByUserId FROM BankAccount ORDER BY Id").ToArray());
        }

        [Fact]
        public void RecommendingAPackageClearsTheOthersAndReturnsTheirCountThroughTheOutputParameter()
        {
            var service = new MembershipService(new EfRepository<MembershipPackage>(_context), new EfRepository<UserCreditTransaction>(_context), new MemoryCacheManager(),
                null, _commonSettings, _dataProvider, _context, _workContext);

            // The returned 2 is the number of other packages cleared, packages 1 and 3, which
            // arrives through the procedure's output parameter.
            Assert.Equal(2, service.SetRecommendedMembershipPackage(2));
            Assert.Equal(new[] { false, true, false }, _context.SqlQuery<bool>("SELECT IsRecommended FROM MembershipPackage ORDER BY Id").ToArray());
        }

        [Fact]
        public void DeletingMessagesBySenderStampsTheMessages()
        {
            // With the last argument 1, user 1 deletes as sender, and messages 3 and 7 get
            // MessageDeletedBySenderDate.
            UserMessageService().DeleteUserMessagesByIds(new[] { 3, 7 }, 1, 1);

            Assert.Equal(new[] { 3, 7 }, _context.SqlQuery<int>("SELECT Id FROM UserMessage WHERE MessageDeletedBySenderDate IS NOT NULL ORDER BY Id").ToArray());
        }

        [Fact]
        public void DeletingMessagesByRecipientStampsOnlyThatRecipient()
        {
            // With the last argument 2, user 9 deletes as recipient; only user 9's recipient rows
            // of messages 7 and 12 are stamped, and other recipients' rows stay unset.
            UserMessageService().DeleteUserMessagesByIds(new[] { 7, 12 }, 9, 2);

            Assert.Equal(new[] { "7:9", "12:9" }, _context.SqlQuery<string>("SELECT CONCAT(UserMessageId, ':', ReceiverUserId) FROM UserMessageRecipient WHERE MessageDeletedByReceiverDate IS NOT NULL ORDER BY UserMessageId").ToArray());
        }

        /// <summary>
        /// Builds the message service new on this test's context, the same way for both deletion
        /// tests.
        /// </summary>
        private UserMessageService UserMessageService()
        {
            return new UserMessageService(new EfRepository<UserMessage>(_context), new EfRepository<UserMessageRecipient>(_context), new EfRepository<UserMessageAttachment>(_context),
                new MemoryCacheManager(), _dataProvider, _context, null, _commonSettings);
        }
    }
}
