/*
 * Integration tests of the data layer against a local MySQL-protocol server. TestDatabase drops
 * the test database and has MariaDbDataProvider.InitDatabase build it again. Each test then opens
 * its own AppObjectContext to check the created tables and routines, to insert and reload through
 * EfRepository with relations intact, to match strings held in variables, and to run SQL
 * Server-style EXEC and function statements. The theory at the end checks how AppSqlDialect.Adapt
 * rewrites those statement forms.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using MySql.Data.MySqlClient;
using Xunit;

namespace CaldeTec.Data.Tests
{
    /// <summary>
    /// Creates caldetec_test_data anew through the data provider, once for the tests of this class.
    /// </summary>
    public class TestDatabase
    {
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=caldetec_test_data;Uid=caldetec;Pwd=caldetec;";

        public TestDatabase()
        {
            // This connection names no database, because the test database may not exist yet when
            // the drop runs.
            using (var connection = new MySqlConnection(AppCollationInterceptor.AddTo("Server=127.0.0.1;Port=3306;Uid=caldetec;Pwd=caldetec;")))
            {
                connection.Open();
                // Dropping first makes every run start from an empty schema. Without it, rows left
                // by an earlier run, such as the Zequoria country or the B-123 driver, would break
                // the Count and Single checks.
                new MySqlCommand("DROP DATABASE IF EXISTS caldetec_test_data", connection).ExecuteNonQuery();
            }
            new MariaDbDataProvider().InitDatabase(ConnectionString);
        }
    }

    /// <summary>
    /// IClassFixture builds one TestDatabase for all tests in this class, so the tests share one
    /// database and see each other's rows. Each test therefore uses its own emails, names and
    /// licence numbers.
    /// </summary>
    public class DataLayerTests : IClassFixture<TestDatabase>
    {
        [Fact]
        public void NewDatabaseGetsSchemaAndProcedures()
        {
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                var tables = context.Database.SqlQuery<string>("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").ToList();
                Assert.Contains("User", tables);
                Assert.Contains("User_UserRole_Mapping", tables);
                Assert.Contains("CustomerClearanceTransportOrder", tables);
                Assert.Equal("User", context.GetTableName<User>());
                // Exactly one routine of this name must exist, and it is the one the executor test
                // calls.
                Assert.Equal(1, context.Database.SqlQuery<int>("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = 'SP_DeleteDashboardPanelsByUserId'").Single());
            }
        }

        [Fact]
        public void RepositoryRoundTripKeepsRelations()
        {
            int userId;
            // Inserts happen in this context and reads in a fresh one, so the relations checked
            // below come from the database and not from objects this context still tracks.
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                var user = new User { Email = "driver@example.com", UserAddedDate = DateTime.Today, LastActivityDate = DateTime.Today };
                user.UserRoles.Add(new UserRole { Name = "Drivers", SystemName = "Drivers" });
                new EfRepository<User>(context).Insert(user);
                // Insert has to fill in the generated key, because both the driver row and the
                // second context use it.
                userId = user.Id;
                new EfRepository<Driver>(context).Insert(new Driver { UserId = userId, CreatedByUserId = userId, LicenceNumber = "B-123", CreatedOn = DateTime.Today });
            }
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                var user = new EfRepository<User>(context).GetById(userId);
                Assert.Equal("Drivers", user.UserRoles.Single().SystemName);
                Assert.Equal("B-123", user.UserDriverInfo.Single().LicenceNumber);
                Assert.Equal(user.Id, new EfRepository<Driver>(context).Table.Single(d => d.LicenceNumber == "B-123").User.Id);
            }
        }

        [Fact]
        public void ContainsStartsWithAndEndsWithOnVariablesFindRows()
        {
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                var countries = new EfRepository<Country>(context);
                countries.Insert(new Country { CountryName = "Zequoria", IsActive = true });
                // The values sit in variables, not literals, because that is the case this test
                // covers.
                string part = "quo", start = "Zeq", end = "oria";
                Assert.Equal(1, countries.Table.Count(x => x.CountryName.Contains(part) && x.CountryName.StartsWith(start) && x.CountryName.EndsWith(end)));
            }
        }

        [Fact]
        public void ExecutorRunsGivenExecStatementAndFillsOutput()
        {
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                var provider = new MariaDbDataProvider();
                var user = new User { Email = "panels@example.com", UserAddedDate = DateTime.Today, LastActivityDate = DateTime.Today };
                new EfRepository<User>(context).Insert(user);
                var panel = new DashboardPanel { PanelTitle = "Orders", ViewFullPath = "~/Views/Panels/Orders.cshtml", CreatedOn = DateTime.Today, CreatedByUserId = user.Id };
                // The panel is never inserted on its own. It can reach the database only through
                // this navigation property of the mapping row.
                new EfRepository<DashboardPanelUser>(context).Insert(new DashboardPanelUser { DashboardPanel = panel, UserId = user.Id, CreatedOn = DateTime.Today });
                var pUserId = provider.GetParameter();
                pUserId.ParameterName = "userId";
                pUserId.DbType = DbType.Int32;
                pUserId.Value = user.Id;
                var pTotalRecords = provider.GetParameter();
                pTotalRecords.ParameterName = "totalRecords";
                pTotalRecords.DbType = DbType.Int32;
                // Marked as output, so the procedure writes its count back into Value, which is
                // read after the call.
                pTotalRecords.Direction = ParameterDirection.Output;

                // the statement as DashboardPanelService.DeleteDashboardPanelsByUserId writes it
                context.ExecuteSqlCommand("EXEC [SP_DeleteDashboardPanelsByUserId] @userId, @totalRecords", false, 600, pUserId, pTotalRecords);

                // One mapping row was inserted for this user, so the count written back is 1.
                // Value is an object, hence Convert.ToInt32.
                Assert.Equal(1, Convert.ToInt32(pTotalRecords.Value));
                Assert.Equal(0, context.Database.SqlQuery<int>("SELECT COUNT(*) FROM DashboardPanelUser WHERE UserId = @p0", user.Id).Single());
            }
        }

        [Fact]
        public void QueryHandsOnSqlServerParametersToGivenFunctionStatement()
        {
            using (var context = new AppObjectContext(TestDatabase.ConnectionString))
            {
                // the statement and parameter as CustomerClearanceService.GetCustomerClearanceDetails writes them
                var parameters = new[] { new SqlParameter { ParameterName = "customerClearanceId", DbType = DbType.Int32, Value = 0 } };
                // A SqlParameter and a dbo-qualified function call are passed just as the service
                // passes them. The call has to run, and it should give an empty list for id 0.
                Assert.Empty(context.SqlQuery<CustomerClearanceDetails>("SELECT * FROM dbo.ListCustomerClearanceDetail(@customerClearanceId)", parameters).ToList());
            }
        }

        /// <summary>
        /// Each case pairs a SQL Server statement with its expected form. EXEC with named or plain
        /// arguments becomes CALL with positional arguments in parentheses, and gains () when it
        /// has none. The dbo prefix is dropped, and bracket quoting becomes backticks. In the
        /// second case the 65-character procedure name is cut to 64, the MySQL identifier limit,
        /// which drops its final d.
        /// </summary>
        [Theory]
        [InlineData("exec dbo.PRC_GetFurthestDestinationInfo @TransportRequestId = @TransportRequestId , @TransportOrderDate = @TransportOrderDate", "CALL PRC_GetFurthestDestinationInfo(@TransportRequestId, @TransportOrderDate)")]
        [InlineData("EXEC [SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryId] @companyCategoryId", "CALL SP_DeleteCompanyCategoryTransportationLicensesByCompanyCategoryI(@companyCategoryId)")]
        [InlineData("EXEC GetNewtransportOrderNumber", "CALL GetNewtransportOrderNumber()")]
        [InlineData("SELECT * FROM dbo.ListCustomerClearanceDetail(@customerClearanceId)", "CALL ListCustomerClearanceDetail(@customerClearanceId)")]
        [InlineData("TRUNCATE TABLE [QueuedEmail]", "TRUNCATE TABLE `QueuedEmail`")]
        [InlineData("select [dbo].[PRM_WAGE](@dateFrom)", "select `PRM_WAGE`(@dateFrom)")]
        public void SqlServerCallFormsAreAdapted(string given, string expected)
        {
            // Adapt takes only the statement text, so these cases use no connection.
            Assert.Equal(expected, AppSqlDialect.Adapt(given));
        }
    }
}
