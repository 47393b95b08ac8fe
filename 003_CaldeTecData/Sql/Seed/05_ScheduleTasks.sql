-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The schedule tasks TaskManager runs; four tasks read their own row by
-- name. The outside services they call (Shell, Petrol Ofisi, exchange rates) have local stand-ins.
INSERT INTO ScheduleTask (Name, Seconds, Type, Enabled) VALUES
('Send e-mails', 60, 'CaldeTec.Services.Messages.QueuedMessagesSendTask, CaldeTec.Services', 1),
('Send UETDS notifications', 60, 'CaldeTec.Web.Infrastructure.Tasks.UETDSQueryQueueSendTask, CaldeTec.Web', 1),
('Clear cache', 600, 'CaldeTec.Services.Caching.ClearCacheTask, CaldeTec.Services', 1),
('Update currency exchange rates', 3600, 'CaldeTec.Services.Directory.UpdateExchangeRateTask, CaldeTec.Services', 1),
('Calculate customer clearances', 60, 'CaldeTec.Services.Customers.Task_CalculateCustomerClearances, CaldeTec.Services', 1),
('Clear customer clearances', 1800, 'CaldeTec.Services.Customers.Task_ClearCustomerClearances, CaldeTec.Services', 1),
('Calculate transport vehicle clearances', 60, 'CaldeTec.Services.TransportVehicles.Task_CalculateTransportVehicleClearances, CaldeTec.Services', 1),
('Close expired transport requests', 3600, 'CaldeTec.Services.Transport.Task_CloseExpiredTransportRequests, CaldeTec.Services', 1),
('Delete temporary transport requests', 3600, 'CaldeTec.Services.Transport.Task_DeleteTemporaryTransportRequests, CaldeTec.Services', 1),
('Send transport request invitee notifications', 600, 'CaldeTec.Services.Transport.Task_SendTransportRequestInviteesNotifications, CaldeTec.Services', 1),
('shell task', 3600, 'CaldeTec.Services.Shell.Task_CustomerSales, CaldeTec.Services', 1),
('çalışmayan araç shell veri aktarımı', 3600, 'CaldeTec.Services.Shell.Task_TransportVehicleDailyOutOfService, CaldeTec.Services', 1),
('petrol ofisi task', 3600, 'CaldeTec.Services.PetrolOfisi.Task_PetrolOfisi, CaldeTec.Services', 1),
('Çalışmayan araç Petrol Ofisi veri aktarımı', 3600, 'CaldeTec.Services.PetrolOfisi.Task_TransportVehicleDailyOutOfServiceForPetrolOfisi, CaldeTec.Services', 1);
