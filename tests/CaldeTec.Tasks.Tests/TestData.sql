-- Rows the task tests start from; the seed gives the companies CALMENIA (2), FILO (3) and FLO (4) with their
-- outside services, the lookups, the settings and the schedule tasks. One order of vehicle 34ABC123 (CALMENIA,
-- driven by user 100) from customer 100's warehouse to customer 101's store, queued for UETDS; a second
-- order already notified; vehicle 16FLO321 (FLO); requests, clearances, a work session and an e-mail.
SET SESSION sql_mode = '';
SET FOREIGN_KEY_CHECKS = 0;
REPLACE INTO `User` (Id, UserGuid, CompanyId, Email, IDNumber, FirstName, LastName, UserAddedDate, LastActivityDate, IsActive, IsDeleted) VALUES
 (100, UUID(), 2, 'driver@example.com', '12345678901', 'Ali', 'Sürücü', NOW(), NOW(), 1, 0),
 (101, UUID(), 3, 'carrier@example.com', NULL, 'Filo', 'Yönetici', NOW(), NOW(), 1, 0);
REPLACE INTO User_UserRole_Mapping (User_Id, UserRole_Id) VALUES (101, 7);
REPLACE INTO Customer (Id, CustomerName, CountryId, CityId, TownId, Address, Phone, AddedByUserId, RecordAddedDate, IsActive, IsDeleted, TaxNumber) VALUES
 (100, 'Sender A', 1, 1, 1, 'Street', '1', 1, NOW(), 1, 0, '1111111111'), (101, 'Receiver B', 1, 1, 1, 'Street', '1', 1, NOW(), 1, 0, '2222222222');
REPLACE INTO TransportDestination (Id, CompanyId, CustomerId, DestinationName, Address, CityId, TownId, CountryId, IsLoadingDestination, IsUnloadingDestination, AddedByUserId, RecordAddedDate, IsDeleted, TransportDestinationTypeId, WaybillNumber) VALUES
 (100, 2, 100, 'Warehouse', 'Street', 1, 1, 1, 1, 0, 1, NOW(), 0, 1, 0), (101, 2, 101, 'Store', 'Street', 1, 1, 1, 0, 1, 1, NOW(), 0, 1, 0);
REPLACE INTO MaterialGroup (Id, CompanyId, MaterialGroupDescription, MaterialGroupCode, AddedByUserId, RecordAddedDate, IsActive, IsDeleted) VALUES (100, 2, 'Goods', '1', 1, NOW(), 1, 0);
REPLACE INTO MaterialProductGroup (Id, MaterialGroupId, ProductGroupName, IsDeleted, CreatedOn, CreatedByUserId) VALUES (100, 100, 'Boxes', 0, NOW(), 1);
REPLACE INTO TransportRequest (Id, CompanyId, UserId, TransportRequestTypeId, PlannedLoadingDateTime, PlannedUnloadingDateTime, TransportRequestNumber, TransportRequestStatusId, TransportRequestCreateDate, IsTemporary, IsDeleted, InvitesSent, ProjectStartDate, TransportRequestExpireDate) VALUES
 (100, 2, 1, 1, NOW() + INTERVAL 1 DAY, NOW() + INTERVAL 2 DAY, 'TR100', 2, NOW(), 0, 0, 0, NULL, NULL),
 (101, 2, 1, 1, NULL, NULL, 'TR101', 2, NOW() - INTERVAL 3 DAY, 0, 0, 0, NULL, NOW() - INTERVAL 1 DAY),
 (102, 2, 1, 1, NULL, NULL, 'TR102', 1, NOW() - INTERVAL 3 DAY, 1, 0, 0, NULL, NULL),
 (103, 2, 1, 30, NULL, NULL, 'TR103', 2, NOW() - INTERVAL 3 DAY, 0, 0, 0, NOW() - INTERVAL 1 HOUR, NULL);
REPLACE INTO TransportRequestInvitee (Id, InvitedCompanyId, TransportRequestId, InvitedByUserId, InvitationDate, IsDeleted) VALUES (100, 3, 103, 1, NOW(), 0);
REPLACE INTO TransportRequestDestination (Id, TransportRequestId, TransportDestinationId, TransportRequestDestinationTypeId, AddedByUserId, TransportationRouteSequence, IsDeleted) VALUES
 (100, 100, 100, 2, 1, 0, 0), (101, 100, 101, 3, 1, 1, 0), (102, 102, 100, 2, 1, 0, 0);
REPLACE INTO TransportRequestDestinationMaterial (Id, TransportRequestDestinationId, MaterialId, MaterialProductGroupId, OrderWeight, AddedByUserId, RecordAddedDate, IsDeleted, TransportTypeId) VALUES
 (100, 101, 1, 100, 12000, 1, NOW(), 0, 1);
REPLACE INTO TransportVehicle (Id, CompanyId, DriverUserId, TransportVehicleTypeId, TransportVehicleBoxTypeId, VehiclePlateNumber, VehicleAddedDate, AddedByUserId, IsDeleted, VehicleOwnershipId, TransportVehicleStatusId, ModelYear, TransportVehicleCategoryId, TransportVehicleFuelTypeId, VehicleKm, IsActive, TransportVehicleClassId, VehicleEntryDate) VALUES
 (100, 2, 100, 1, 1, '34ABC123', NOW(), 1, 0, 1, 1, 2020, 1, 1, 0, 1, 1, '2025-01-01'),
 (101, 4, 100, 1, 1, '16FLO321', NOW(), 1, 0, 1, 1, 2020, 1, 1, 0, 1, 1, '2025-01-01');
REPLACE INTO TransportOrder (Id, TransportRequestId, TransportOrderStatusId, CarrierCompanyId, ContractorCompanyId, TransportOrderNumber, TransportOrderDate, TransportOrderOpenedByUserId, TransportOrderCreatedByUserId, TransportOrderCreatedDate, IsDeleted, IsOwned, TransferTypeId, TotalWeight) VALUES
 (100, 100, 2, 2, 2, 'TE100', NOW(), 1, 1, NOW(), 0, 1, 1, 12000), (101, 100, 2, 2, 2, 'TE101', NOW(), 1, 1, NOW(), 0, 1, 1, 0),
 (102, 100, 2, 4, 4, 'TE102', '2026-11-16', 1, 1, NOW(), 0, 1, 1, 0);
REPLACE INTO TransportOrderVehicle (Id, TransportVehicleId, TransportOrderId, DriverUserId, PlanReturnLoad, VehicleAssignedByUserId, VehicleAssignedDate, PlannedLoadingDate, IsDeleted) VALUES
 (100, 100, 100, 100, 0, 1, NOW(), NOW(), 0), (101, 100, 101, 100, 0, 1, NOW(), NOW(), 0), (102, 101, 102, 100, 0, 1, NOW(), NOW(), 0);
REPLACE INTO TransportOrderVehicleMaterial (Id, TransportOrderId, TransportOrderVehicleId, TransportRequestDestinationMaterialId, OrderWeight, AddedByUserId, RecordAddedDate, IsDeleted) VALUES (100, 100, 100, 100, 12000, 1, NOW(), 0);
REPLACE INTO UETDSQueryQueue (Id, CompanyId, TransportOrderId, UETDSProcessTypeId, TransportNotificationStatusId, SystemExpeditionId, CreatedOn, RetryNumber, RetryCount, IsDeleted) VALUES (100, 2, 100, 1, 1, 0, NOW(), 0, 3, 0);
REPLACE INTO UETDSTransportNotification (Id, CompanyId, TransportOrderId, TransportVehicleId, UETDSTransportNotificationStatusId, PlateNumber1, Driver1IDNumber, UETDSNotificationResultCode, IsDeleted, CreatedOn, CreatedByUserId) VALUES
 (100, 2, 101, 100, 2, '34ABC123', '12345678901', 0, 0, NOW(), 1);
REPLACE INTO CustomerClearance (Id, CompanyId, CustomerId, WarehouseId, CustomerClearanceDate, ClearanceFromDate, ClearanceToDate, TotalTransferCount, TotalClearanceAmount, CreatedByUserId, IsDeleted, IsApproved, ClearanceStatus, AutoDelete, ClearanceRunInSqlServer) VALUES
 (100, 2, 100, 100, NOW(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 0, 0, 1, 0, 0, 0, 0, 0);
REPLACE INTO TransportVehicleClearance (Id, CompanyId, TransportVehicleClearanceDate, ClearanceFromDate, ClearanceToDate, IsApproved, IsDeleted, CreatedOn, CreatedByUserId, CalculationTries, ClearanceStatus, TotalOrder, TotalVehicle, CalculatedVehicle) VALUES
 (100, 2, NOW(), CURDATE() - INTERVAL 1 DAY, CURDATE() + INTERVAL 1 DAY, 0, 0, NOW(), 1, 0, 0, 0, 0, 0);
REPLACE INTO TransportVehicleDailyOutOfService (Id, TransportVehicleId, NonWorkingDate, TransportVehicleStatusId, CreatedOn, CreatedByUserId) VALUES
 (100, 100, CURDATE() - INTERVAL 1 DAY, 9, NOW(), 1), (101, 101, CURDATE() - INTERVAL 1 DAY, 9, NOW(), 1);
INSERT INTO ProjectUser (StartDate, EndDate) VALUES (CURDATE() + INTERVAL 8 HOUR, NULL), (CURDATE() - INTERVAL 1 DAY, NULL);
INSERT INTO QueuedEmail (PriorityId, `From`, FromName, `To`, ToName, Subject, Body, CreatedOn, SentTries, EmailAccountId) VALUES
 (5, 'noreply@caldetec.local', 'CaldeTec', 'someone@example.com', 'Someone', 'Task test mail', '<p>Queued body</p>', NOW(), 0, 1);
REPLACE INTO TransportVehicle (Id, CompanyId, DriverUserId, TransportVehicleTypeId, TransportVehicleBoxTypeId, VehiclePlateNumber, VehicleAddedDate, AddedByUserId, IsDeleted, VehicleOwnershipId, TransportVehicleStatusId, ModelYear, TransportVehicleCategoryId, TransportVehicleFuelTypeId, VehicleKm, IsActive, TransportVehicleClassId, VehicleEntryDate) VALUES
 (102, 3, 100, 1, 1, '35FL4455', NOW(), 1, 0, 1, 1, 2020, 1, 1, 0, 1, 1, '2025-01-01');
REPLACE INTO TransportVehicleDailyOutOfService (Id, TransportVehicleId, NonWorkingDate, TransportVehicleStatusId, CreatedOn, CreatedByUserId) VALUES (102, 102, '2026-11-21', 9, NOW(), 1);
-- the stand-ins' sales are of November 2026: the fuel tasks last ended so that their windows take them
UPDATE ScheduleTask SET LastEnd = '2026-11-12' WHERE Name = 'petrol ofisi task';
UPDATE ScheduleTask SET LastEnd = '2026-11-25' WHERE Name IN ('çalışmayan araç shell veri aktarımı', 'Çalışmayan araç Petrol Ofisi veri aktarımı');
REPLACE INTO CurrentAccount (Id, Name, NationalId, Address1, IsContracted, TotalAmount, StatusId, IsDeleted, CreatedUserId, CreatedOn) VALUES (100, 'Vehicle 34ABC123', '1', 'Street', 1, 0, 1, 0, 1, NOW());
REPLACE INTO TransportVehicleCurrentAccount (Id, TransportVehicleId, CurrentAccountId, EffectiveDate, AssignedUserId, AssignedDate) VALUES (100, 100, 100, '2025-01-01', 1, NOW());
REPLACE INTO Formula (Id, FormulaName, IsDeleted, CreatedOn, CreatedByUserId, IsDefault) VALUES (100, 'Default', 0, NOW(), 1, 1);
