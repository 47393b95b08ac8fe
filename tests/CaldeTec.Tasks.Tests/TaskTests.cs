/*
 * Runs the admin program's background tasks one at a time, as "run now" does, against the
 * caldetec_test_tasks database that TaskEngine builds and the outside servers it starts. The
 * "tasks" collection gives every test the same database and engine, and xUnit runs the tests of
 * one collection one after another. Assertions read the seeded rows numbered from 100 and the
 * changes earlier steps made. Tests that touch shared tables such as QueuedEmail, FuelPurchase or
 * CustomerClearance leave their changes for the rest. Some expectations flip when the run falls
 * between 00:00 and 01:30.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.DependencyManagement;
using CaldeTec.Services.CronJobs;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Infrastructure.Observers;
using Melritor.Observer.Concrete;
using Quartz;
using Quartz.Impl;
using Xunit;

namespace CaldeTec.Tasks.Tests
{
    /// <summary>
    /// Each background task of the admin program run once, as ScheduleTask's "run now" runs it, against
    /// the test database and the stand-ins of stubs/start-all.sh
    /// </summary>
    [Collection("tasks")]
    public class TaskTests
    {
        /// <summary>
        /// COUNT(*) comes back as a boxed integer; converting it to Int64 lets it be compared with
        /// the long literals.
        /// </summary>
        private static long Count(string sql) => Convert.ToInt64(TaskEngine.Scalar(sql));

        /// <summary>Whether now is in the night window (00:00-01:30) of the daily tasks</summary>
        private static bool InNightWindow => DateTime.Now.TimeOfDay > TimeSpan.Zero && DateTime.Now.TimeOfDay < new TimeSpan(1, 30, 0);

        [Fact]
        public void TaskManagerMakesAThreadPerPeriodAndOneForOverdueLongTasks()
        {
            // Clearing LastStart on every task of 1800 s or more makes them overdue, so Initialize
            // must also give them a run-once thread.
            TaskEngine.Execute("UPDATE ScheduleTask SET LastStart = NULL WHERE Seconds >= 1800");
            TaskManager.Instance.Initialize();
            var threads = TaskManager.Instance.TaskThreads;
            // Exactly one periodic thread per distinct period of the seeded tasks: 60, 300, 600,
            // 1800 and 3600 s.
            Assert.Equal(new[] { 60, 300, 600, 1800, 3600 }, threads.Select(t => t.Seconds).OrderBy(s => s).ToArray());
            // Both totals, 14 tasks on the periodic threads and 8 on the run-once thread, follow
            // from the seeded ScheduleTask rows; adding or removing a task changes them.
            Assert.Equal(14, threads.Where(t => !t.RunOnlyOnce).Sum(t => t.Tasks.Count));
            Assert.Equal(8, threads.Single(t => t.RunOnlyOnce).Tasks.Count);
        }

        [Fact]
        public void QueuedTripIsDeclaredToUetdsThenCancelled()
        {
            // The first run sends queue row 100 as a new declaration.
            TaskEngine.RunNow("CaldeTec.Web.Infrastructure.Tasks.UETDSQueryQueueSendTask");
            // After it the row has status 2, an expedition id from UETDS and RetryNumber 1. The
            // order has a load-info row with result code 0, a reference number and the 12000
            // quantity.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE Id = 100 AND TransportNotificationStatusId = 2 AND SystemExpeditionId > 0 AND RetryNumber = 1"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSTransportNotificationLoadInfo i JOIN UETDSTransportNotification n ON n.Id = i.UETDSTransportNotificationId WHERE n.TransportOrderId = 100 AND i.UETDSNotificationResultCode = 0 AND i.UETDSNotificationReferenceNumber > 0 AND i.LoadQuantity = 12000"));

            // the order is cancelled: TransportOrderCancel turns its queue row into a cancel
            TaskEngine.Execute("UPDATE TransportOrder SET TransportOrderStatusId = 6 WHERE Id = 100; UPDATE UETDSQueryQueue SET RetryNumber = 0, UETDSProcessTypeId = 3, TransportNotificationStatusId = 1 WHERE Id = 100");
            // The same row, now of process type 3, must end with status 5 and be flagged deleted.
            TaskEngine.RunNow("CaldeTec.Web.Infrastructure.Tasks.UETDSQueryQueueSendTask");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE Id = 100 AND TransportNotificationStatusId = 5 AND IsDeleted = 1"));

            // deleting the queue row through its service keeps the row, flagged
            var queueService = EngineContext.Current.Resolve<IUETDSQueryQueueService>();
            queueService.DeleteUETDSQueryQueue(queueService.Get(x => x.Id == 100).First());
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE Id = 100 AND IsDeleted = 1"));
        }

        [Fact]
        public void UpdateWhoseWithdrawalUetdsRefusesDeclaresNoNewTrip()
        {
            // order 101 was notified; the trip its update row holds is unknown to UETDS, which refuses to cancel it
            TaskEngine.Execute("INSERT INTO UETDSQueryQueue (CompanyId, TransportOrderId, UETDSProcessTypeId, TransportNotificationStatusId, SystemExpeditionId, CreatedOn, RetryNumber, RetryCount, IsDeleted) VALUES (2, 101, 2, 1, 999999999, NOW(), 0, 3, 0)");
            // The row is an update (type 2) of order 101 with RetryCount 3 and an expedition id
            // UETDS doesn't know.
            TaskEngine.RunNow("CaldeTec.Web.Infrastructure.Tasks.UETDSQueryQueueSendTask");
            // After the refused cancel the row keeps its type, status 1 and expedition id and gets
            // RetryNumber 1, so a later run tries it again.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE TransportOrderId = 101 AND UETDSProcessTypeId = 2 AND TransportNotificationStatusId = 1 AND SystemExpeditionId = 999999999 AND RetryNumber = 1"));
            // No other successful notification than the existing one (Id 100) may appear for order
            // 101.
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM UETDSTransportNotification WHERE TransportOrderId = 101 AND Id <> 100 AND UETDSNotificationResultCode = 0"));
        }

        [Fact]
        public void CancelledOrderThatWasNotifiedIsQueuedForUetdsThroughTheObserver()
        {
            // Global.asax registers the observer while the program's first request is served; that request then ends
            var startRequest = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/", string.Empty), new HttpResponse(TextWriter.Null));
            // Initializing the observable and setting its observer need a current HttpContext,
            // whose Items hold ContainerManager's request scope.
            HttpContext.Current = startRequest;
            var transportOrderObservable = ObservableObjectFactory<TransportOrder>.Initialize().GetInstance();
            transportOrderObservable.SetObserver<TransportOrderEntityCanceledObserver>();
            ((IDisposable)startRequest.Items[ContainerManager.RequestScopeKey]).Dispose();
            // Clearing the context after disposing the scope leaves the state a finished request
            // would leave.
            HttpContext.Current = null;
            var transportOrderService = EngineContext.Current.Resolve<ITransportOrderService>();

            // Both orders go through the same cancel observer.
            transportOrderObservable.Notify<TransportOrderEntityCanceledObserver>(transportOrderService.GetTransportOrderById(101));
            transportOrderObservable.Notify<TransportOrderEntityCanceledObserver>(transportOrderService.GetTransportOrderById(102));

            // Order 101 must get one cancel row (type 3, status 1, company 2, RetryCount 3); order
            // 102 must get no row at all.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE TransportOrderId = 101 AND UETDSProcessTypeId = 3 AND TransportNotificationStatusId = 1 AND CompanyId = 2 AND RetryCount = 3"));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM UETDSQueryQueue WHERE TransportOrderId = 102"));
        }

        [Fact]
        public void QueuedEmailReachesTheSmtpSinkAndIsMarkedSent()
        {
            // A fresh subject per run lets the file search below find this run's message among
            // files left by earlier runs.
            var subject = "Task test mail " + Guid.NewGuid().ToString("N");
            // The UPDATE has no WHERE, so it renames every queued e-mail; exactly one of them must
            // then be sent with one try.
            TaskEngine.Execute("UPDATE QueuedEmail SET Subject = @subject", new MySql.Data.MySqlClient.MySqlParameter("subject", subject));
            TaskEngine.RunNow("CaldeTec.Services.Messages.QueuedMessagesSendTask");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM QueuedEmail WHERE SentOn IS NOT NULL AND SentTries = 1"));
            // The SMTP server writes each received message as a file in this folder, four levels
            // above the test output folder.
            var mailFolder = Path.Combine(TaskEngine.Folder, "..", "..", "..", "..", "stubs", "Smtp", "bin", "mail", "new");
            Assert.Contains(Directory.GetFiles(mailFolder), file => File.ReadAllText(file).Contains(subject));
        }

        [Fact]
        public void ClearCacheTaskEmptiesTheStaticCache()
        {
            // The same named "app_cache_static" instance that ClearCacheTask has to empty.
            var staticCache = EngineContext.Current.ContainerManager.Resolve<ICacheManager>("app_cache_static");
            staticCache.Set("tasks.test", 1, 60);
            TaskEngine.RunNow("CaldeTec.Services.Caching.ClearCacheTask");
            Assert.False(staticCache.IsSet("tasks.test"));
        }

        [Fact]
        public void ExchangeRatesAreUpdatedFromTheRateProvider()
        {
            TaskEngine.RunNow("CaldeTec.Services.Directory.UpdateExchangeRateTask");
            var usdRate = Convert.ToDecimal(TaskEngine.Scalar("SELECT Rate FROM Currency WHERE CurrencyCode = 'USD'"));
            // The USD rate read from the table has to fall between 0.001 and 0.1.
            Assert.InRange(usdRate, 0.001m, 0.1m);
        }

        [Fact]
        public void ClearancesAreCalculated()
        {
            TaskEngine.RunNow("CaldeTec.Services.Customers.Task_CalculateCustomerClearances");
            // The calculation must bring customer clearance 100 to status 2, and the vehicle task
            // must bring vehicle clearance 100 to status 2 after one try.
            Assert.Equal(2, Convert.ToInt32(TaskEngine.Scalar("SELECT ClearanceStatus FROM CustomerClearance WHERE Id = 100")));
            TaskEngine.RunNow("CaldeTec.Services.TransportVehicles.Task_CalculateTransportVehicleClearances");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM TransportVehicleClearance WHERE Id = 100 AND ClearanceStatus = 2 AND CalculationTries = 1"));
        }

        [Fact]
        public void CustomerClearancesAreClearedOnlyAtNight()
        {
            // REPLACE makes row 101 present with status 2 whatever earlier runs did to it.
            TaskEngine.Execute("REPLACE INTO CustomerClearance (Id, CompanyId, CustomerId, WarehouseId, CustomerClearanceDate, ClearanceFromDate, ClearanceToDate, CreatedByUserId, ClearanceStatus) VALUES (101, 2, 100, 100, NOW(), NOW(), NOW(), 1, 2)");
            // InNightWindow excludes exactly midnight; outside the window the row must survive,
            // inside it the row must be gone.
            var night = InNightWindow;
            TaskEngine.RunNow("CaldeTec.Services.Customers.Task_ClearCustomerClearances");
            Assert.Equal(night ? 0L : 1L, Count("SELECT COUNT(*) FROM CustomerClearance WHERE Id = 101"));
        }

        [Fact]
        public void TransportRequestsAreClosedDeletedAndTheirInviteesNotified()
        {
            TaskEngine.RunNow("CaldeTec.Services.Transport.Task_CloseExpiredTransportRequests");
            // Request 101 must move to status 4 while request 100 keeps status 2.
            Assert.Equal(4, Convert.ToInt32(TaskEngine.Scalar("SELECT TransportRequestStatusId FROM TransportRequest WHERE Id = 101")));
            Assert.Equal(2, Convert.ToInt32(TaskEngine.Scalar("SELECT TransportRequestStatusId FROM TransportRequest WHERE Id = 100")));

            TaskEngine.RunNow("CaldeTec.Services.Transport.Task_DeleteTemporaryTransportRequests");
            // Temporary request 102 and its destination row 102 must both be gone.
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM TransportRequest WHERE Id = 102"));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM TransportRequestDestination WHERE Id = 102"));

            TaskEngine.RunNow("CaldeTec.Services.Transport.Task_SendTransportRequestInviteesNotifications");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM TransportRequest WHERE Id = 103 AND InvitesSent = 1"));
            // Request 103 must be marked InvitesSent and have one message addressed to user 101.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UserMessage m JOIN UserMessageRecipient r ON r.UserMessageId = m.Id WHERE m.TransportRequestId = 103 AND r.ReceiverUserId = 101"));
        }

        [Fact]
        public void FuelPurchasesAreImportedForTheVehicleHoldingThePlate()
        {
            TaskEngine.RunNow("CaldeTec.Services.Shell.Task_CustomerSales");
            // Shell purchases go to vehicle 100 and only at the two named stations.
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 1 AND TransportVehicleId = 100 AND StationName IN ('SHELL GEBZE', 'SHELL ANKARA ESENBOGA')"));

            TaskEngine.RunNow("CaldeTec.Services.PetrolOfisi.Task_PetrolOfisi");
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 2 AND TransportVehicleId = 101"));
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 2 AND TransportVehicleId = 100"));

            // the next run's window (from 10 days before the last end) holds no purchases: it ends normally, importing nothing
            TaskEngine.RunNow("CaldeTec.Services.PetrolOfisi.Task_PetrolOfisi");
            // The total for both vehicles must stay at 4 after the second run.
            Assert.Equal(4L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 2 AND TransportVehicleId IN (100, 101)"));
        }

        [Fact]
        public void FuelPurchasesOfOutOfServiceVehiclesAreImportedOnlyAtNight()
        {
            var night = InNightWindow;
            TaskEngine.RunNow("CaldeTec.Services.Shell.Task_TransportVehicleDailyOutOfService");
            // Vehicle 102 must get two Shell purchases inside the night window and none outside
            // it.
            Assert.Equal(night ? 2L : 0L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 1 AND TransportVehicleId = 102"));

            // Deletes the two rows the previous test imported for vehicle 101, so the count below
            // shows only what this task adds.
            TaskEngine.Execute("DELETE FROM FuelPurchase WHERE FuelProviderId = 2 AND TransportVehicleId = 101");
            TaskEngine.RunNow("CaldeTec.Services.PetrolOfisi.Task_TransportVehicleDailyOutOfServiceForPetrolOfisi");
            Assert.Equal(night ? 1L : 0L, Count("SELECT COUNT(*) FROM FuelPurchase WHERE FuelProviderId = 2 AND TransportVehicleId = 101"));
        }

        [Fact]
        public void Break10QuitIsScheduledAtTenAndClosesTodaysOpenWorkSessions()
        {
            CronJobManager.Initialize();
            var scheduler = StdSchedulerFactory.GetDefaultScheduler().Result;
            ITrigger trigger = null;
            // Polls for the trigger up to 50 times, sleeping 100 ms after each try, so it waits at
            // most about 5 s for Initialize's scheduling to finish.
            for (var i = 0; i < 50 && trigger == null; i++, Thread.Sleep(100))
                trigger = scheduler.GetTrigger(new TriggerKey(CronJobBreak10Quit.TriggerName, CronJobBreak10Quit.TriggerGroup)).Result;
            // The next fire time, taken to local time, must be 10:00.
            Assert.Equal(new TimeSpan(10, 0, 0), trigger.GetNextFireTimeUtc().Value.ToLocalTime().TimeOfDay);
            // Stopping the default scheduler keeps the job from running on its own after the
            // check.
            scheduler.Shutdown().Wait();

            ((IJob)new CronJobBreak10Quit()).Execute(null).Wait();
            // The job, run directly with a null context, must close one session with today's date
            // at 10:00 and leave one other session open.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM ProjectUser WHERE EndDate = CURDATE() + INTERVAL 10 HOUR"));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM ProjectUser WHERE EndDate IS NULL"));
        }
    }
}
