-- Test only: the tests' rows on a copy of the admin program's schema that holds its seed rows
-- (store, languages, roles, settings and the administrator admin@caldetec.local). The rows give
-- the columns the reports read; the admin program's other required columns and the lookups they
-- point at are left to their defaults. A warehouse manager reads reports with the password
-- "report123", stored encrypted as the admin program stores it (TripleDES under the seeded
-- securitysettings.encryptionkey).
SET FOREIGN_KEY_CHECKS = 0;
SET SESSION sql_mode = '';
INSERT INTO `User` (Id, UserGuid, Email, Password, PasswordFormatId, PasswordSalt, IsActive, IsDeleted, FirstName, LastName, UserAddedDate, LastActivityDate) VALUES
  (2, UUID(), 'reader@caldetec.test', 'QT7n0JV7Xa3BRQrCjCf4ma3Zva8SdfpM', 2, NULL, 1, 0, 'Rıza', 'Reader', NOW(), NOW());
INSERT INTO User_UserRole_Mapping (User_Id, UserRole_Id) SELECT 2, Id FROM UserRole WHERE SystemName = 'WarehouseManager';

-- Two warehouses in two regions; the reader may see only Izmir. Istanbul has two active frigo
-- trucks and one that left the fleet; Izmir one dry van.
INSERT INTO User_ResponsableWarehouse_Mapping (User_Id, TransportDestination_Id) VALUES (2, 2);
INSERT INTO Region (Id, Name, IsDeleted) VALUES (1, 'Marmara', 0), (2, 'Ege', 0);
INSERT INTO City (Id, CityName) VALUES (1, 'İstanbul'), (2, 'İzmir');
INSERT INTO Customer (Id, CustomerName, IsDeleted) VALUES (1, 'Market A', 0);
INSERT INTO TransportDestinationType (Id, DestinationTypeName, IsWarehouse, IsStore, IsDeleted) VALUES (1, 'Depo', 1, 0, 0), (2, 'Mağaza', 0, 1, 0);
INSERT INTO TransportDestination (Id, CustomerId, DestinationName, CityId, ParentTransportDestinationId, TransportDestinationTypeId, IsDeleted) VALUES
  (1, 1, 'İstanbul Depo', 1, NULL, 1, 0), (2, 1, 'İzmir Depo', 2, NULL, 1, 0), (3, 1, 'Kadıköy Mağaza', 1, 1, 2, 0);
INSERT INTO TransportDestinationRegionMapping (TransportDestination_Id, Region_Id) VALUES (1, 1), (2, 2);
INSERT INTO TransportVehicleType (Id, VehicleTypeDescription, IsDeleted) VALUES (1, 'Kamyon', 0), (2, 'Kamyonet', 0);
INSERT INTO TransportVehicleCategory (Id, CategoryDescription, IsDeleted) VALUES (1, 'Frigo', 0), (2, 'Kuru', 0);
INSERT INTO TransportVehicle (Id, TransportVehicleTypeId, TransportVehicleCategoryId, VehiclePlateNumber, VehicleOwnershipId, IsDeleted, IsActive, VehicleEntryDate, VehicleLeaveDate) VALUES
  (1, 1, 1, '34 AB 001', 1, 0, 1, '2020-01-01', NULL), (2, 1, 1, '34 AB 002', 1, 0, 1, '2021-01-01', NULL),
  (3, 1, 1, '34 AB 003', 1, 0, 1, '2020-01-01', '2020-06-01'), (4, 2, 2, '35 CD 001', 1, 0, 1, '2022-01-01', NULL);
INSERT INTO TransportVehicleDestination (TransportVehicleId, TransportDestinationId, IsRegisteredWarehouse) VALUES (1, 1, 1), (2, 1, 1), (3, 1, 1), (4, 2, 1);

-- Idle days, current accounts, fuel bought on an idle day and fuel prices, in the last days so
-- that the reports' default ranges hold them.
INSERT INTO TransportVehicleStatus (Id, TransportVehicleStatusName, IsWorking, IsDeleted) VALUES (1, 'Çalışıyor', 1, 0), (2, 'Arızalı', 0, 0), (3, 'Şoför Yok', 0, 0);
INSERT INTO CurrentAccount (Id, Name, IsDeleted) VALUES (1, 'Yıldız Nakliyat', 0), (2, 'Kaya Lojistik', 0);
INSERT INTO TransportVehicleCurrentAccount (TransportVehicleId, CurrentAccountId, EffectiveDate) VALUES
  (1, 1, '2020-01-01'), (1, 2, CURDATE() - INTERVAL 3 DAY), (2, 1, '2021-01-01'), (4, 2, '2022-01-01');
INSERT INTO TransportVehicleDailyOutOfService (TransportVehicleId, NonWorkingDate, TransportVehicleStatusId) VALUES
  (1, CURDATE() - INTERVAL 5 DAY, 2), (1, CURDATE() - INTERVAL 2 DAY, 3), (4, CURDATE() - INTERVAL 2 DAY, 2), (2, CURDATE() - INTERVAL 2 DAY, 1);
INSERT INTO FuelPurchase (TransportVehicleId, TransactionDate, Volume, TotalAmount, IsDeleted) VALUES
  (1, CURDATE() - INTERVAL 5 DAY + INTERVAL 10 HOUR, 120.5, 5000, 0), (1, CURDATE() - INTERVAL 4 DAY, 80, 3300, 0), (2, CURDATE() - INTERVAL 2 DAY, 60, 2500, 0);
INSERT INTO FuelUnitPrice (TransportDestinationId, PriceDate, UnitPrice, IsDeleted) VALUES
  (1, CURDATE() - INTERVAL 10 DAY, 41.50, 0), (2, CURDATE() - INTERVAL 10 DAY, 41.20, 0), (1, CURDATE() - INTERVAL 3 YEAR, 20, 0);

-- Orders: two live ones from Istanbul yesterday (one with a waybill through the Kadikoy store,
-- 40 km away), a cancelled one, and one from Izmir two days ago with a waybill yesterday.
INSERT INTO VehicleOwnership (Id, VehicleOwnershipType) VALUES (1, 'Özmal');
INSERT INTO TransferType (Id, TransferTypeName) VALUES (1, 'Sevkiyat');
INSERT INTO WaybillType (Id, WaybillTypeName, IsDeleted) VALUES (1, 'Satış', 0);
INSERT INTO TransportOrderStatus (Id, TransportOrderStatusDescription, IsCancelled) VALUES (1, 'Tamamlandı', 0), (2, 'İptal', 1);
INSERT INTO TransportRequestDestination (Id, TransportRequestId, TransportDestinationId, TransportationRouteSequence, IsDeleted) VALUES
  (1, 1, 1, 1, 0), (2, 1, 3, 2, 0), (3, 2, 2, 1, 0);
INSERT INTO TransportOrder (Id, TransportRequestId, TransportOrderStatusId, TransportOrderNumber, TransportOrderDate, IsDeleted, ServiceCode, TransferTypeId) VALUES
  (1, 1, 1, 'TO-001', CURDATE() - INTERVAL 1 DAY, 0, 'S1', 1), (2, 1, 1, 'TO-002', CURDATE() - INTERVAL 1 DAY, 0, 'S1', 1),
  (3, 2, 1, 'TO-003', CURDATE() - INTERVAL 2 DAY, 0, 'S2', 1), (4, 1, 2, 'TO-004', CURDATE() - INTERVAL 1 DAY, 0, 'S1', 1);
INSERT INTO TransportOrderVehicle (Id, TransportVehicleId, TransportOrderId, DriverUserId, IsDeleted) VALUES (1, 1, 1, 1, 0), (2, 4, 3, 2, 0);
INSERT INTO TransportOrderWaybill (TransportOrderId, TransportOrderVehicleId, WaybillTypeId, WaybillNumber, VehicleLeaveKM, VehicleReturnKM, IsDeleted, CreatedOn) VALUES
  (1, 1, 1, 'W-001', 1000, 1150, 0, CURDATE() - INTERVAL 1 DAY + INTERVAL 9 HOUR), (3, 2, 1, 'W-002', 500, 560, 0, CURDATE() - INTERVAL 1 DAY + INTERVAL 11 HOUR);
INSERT INTO TransportOrderVehicleRoute (TransportOrderId, TransportOrderVehicleId, TransportRequestDestinationId, IsDeleted) VALUES (1, 1, 2, 0);
INSERT INTO TransportDestinationDistance (BeginTransportDestinationId, EndTransportDestinationId, DistanceAmount) VALUES (1, 3, 40);

-- Expenses of the orders: a toll on TO-001 (its vehicle from the order), a meal on TO-003 and a
-- toll on the cancelled TO-004.
INSERT INTO ExpenseType (Id, ExpenseTypeName, IsAddedToMilestone, IsAddedToSettlement, IsAddedToOwnedCost, IsDeleted) VALUES
  (1, 'Köprü Otoyol', 0, 1, 0, 0), (2, 'Yemek', 0, 0, 1, 0);
INSERT INTO TransportVehicleExpense (ExpenseTypeId, TransportOrderId, TransportVehicleId, ExpenseAmount, ExpenseDate, Comment, IsDeleted) VALUES
  (1, 1, NULL, 250, CURDATE() - INTERVAL 1 DAY, 'Osmangazi', 0), (2, 3, 4, 100, CURDATE() - INTERVAL 1 DAY + INTERVAL 1 HOUR, 'Öğle', 0),
  (1, 4, 1, 99, CURDATE() - INTERVAL 1 DAY, 'İptal', 0);

-- Consumption rates: Kamyon/Frigo 30 l/100 km (35 in Marmara for frozen food, 3 more for a
-- second axle), and 12 for vehicle 35 CD 001 itself. 34 AB 001 has two axles and carried frozen
-- food on W-001.
UPDATE TransportVehicle SET AxleCount = 2, VehicleNote = 'Soğutuculu' WHERE Id = 1;
INSERT INTO MaterialProductGroup (Id, ProductGroupName) VALUES (1, 'Donuk Gıda');
INSERT INTO TransportRequestDestinationMaterial (Id, MaterialId, MaterialProductGroupId) VALUES (1, 7, 1);
INSERT INTO TransportOrderVehicleMaterial (TransportOrderVehicleId, TransportRequestDestinationMaterialId, IsDeleted) VALUES (1, 1, 0);
INSERT INTO FuelConsumptionRate (ConsumptionRate, RegionId, TransportVehicleTypeId, MaterialProductGroupId, TransportVehicleCategoryId, TransportVehicleId, SecondAxleAdditionalRate, IsDeleted) VALUES
  (30, NULL, 1, NULL, 1, NULL, 3, 0), (35, 1, 1, 1, 1, NULL, 3, 0), (12, NULL, 2, NULL, 2, 4, NULL, 0);

-- TO-003 (Izmir) ends in the Istanbul warehouse; order weights in tons.
INSERT INTO TransportRequestDestination (Id, TransportRequestId, TransportDestinationId, TransportationRouteSequence, IsDeleted) VALUES (4, 2, 1, 2, 0);
UPDATE TransportOrder SET TotalWeight = CASE Id WHEN 1 THEN 10 WHEN 2 THEN 5 WHEN 3 THEN 8 ELSE 1 END;

-- A clearance of Istanbul for the last 20 days, approved yesterday: the balance of 34 AB 001
-- (account Yildiz Nakliyat) with a trip fee at the warehouse and a stop bonus at Kadikoy.
INSERT INTO Company (Id, CompanyName) VALUES (1, 'CaldeTec Lojistik');
INSERT INTO TransportVehicleLicenseOwner (Id, LicenseOwnerName) VALUES (1, 'Ahmet Yıldız');
UPDATE TransportVehicle SET TransportVehicleLicenseOwnerId = 1 WHERE Id = 1;
UPDATE CurrentAccount SET IntegrationNumber = '320.01.001' WHERE Id = 1;
INSERT INTO TransportVehicleWage (RegionId, TransportVehicleTypeId, TransportVehicleCategoryId, TransportVehicleId, Wage, EffectiveDate, IsDeleted) VALUES
  (NULL, 1, 1, NULL, 25000, '2020-01-01', 0), (NULL, 1, NULL, NULL, 20000, '2020-01-01', 0);
INSERT INTO TransportVehicleClearance (Id, CompanyId, TransportVehicleId, TransportDestinationId, TransportVehicleClearanceDate, ClearanceFromDate, ClearanceToDate, IsApproved, IsDeleted) VALUES
  (1, 1, NULL, 1, CURDATE() - INTERVAL 1 DAY, CURDATE() - INTERVAL 20 DAY, CURDATE() - INTERVAL 1 DAY, 1, 0);
INSERT INTO TransportVehicleClearanceBalance (Id, TransportVehicleClearanceId, CurrentAccountId, TotalTransferCount, TotalClearanceAmount, TotalActualKM, TotalExtraKM, TotalFuelNeed,
  TotalFuelPurchased, SelectedFuelPurchased, SelectedFuelPurchasedFurthestKm, FuelUnitPrice, MaxConsumptionRate, PlateNumber, IsDeleted, NonWorkingDaysCount) VALUES
  (1, 1, 1, 12, 10000, 1500, 70, 500, 520, 480, 450, 41.5, 38, '34 AB 001', 0, 2);
INSERT INTO FormulaParameter (Id, FormulaParameterName) VALUES (1, 'Sefer Ücreti'), (2, 'Durak Primi');
INSERT INTO TransportVehicleClearanceBalanceDetail (TransportVehicleClearanceBalanceId, FormulaParameterId, CalculatedValue, IsDeleted, TransportDestinationId) VALUES
  (1, 1, 8000, 0, 1), (1, 2, 2000, 0, 3);
INSERT INTO Bank (Id, BankName) VALUES (1, 'Ziraat Bankası');
INSERT INTO BankAccount (Id, BankId, BankAccountIban, IsDefault, IsDeleted) VALUES (1, 1, 'TR000001', 1, 0);
INSERT INTO CurrentAccountBankAccount (CurrentAccount_Id, BankAccount_Id) VALUES (1, 1);

-- Market A's rate cards: 1200 for a Kamyon from the Istanbul warehouse within 50 km, 900 for any
-- other transfer; a stop bonus of 50 for a Kamyon's transfers from the Istanbul warehouse in Marmara.
INSERT INTO CustomerRateCard (CustomerId, TransferTypeId, TransportDestinationId, ParentTransportDestinationId, TransportVehicleTypeId, TransferPrice, ValidityStartDate, ValidityEndDate, KmRangeFrom, KmRangeTo, IsDeleted) VALUES
  (1, 1, NULL, 1, 1, 1200, '2020-01-01', '2099-12-31', 0, 50, 0), (1, 1, NULL, NULL, NULL, 900, '2020-01-01', '2099-12-31', NULL, NULL, 0);
INSERT INTO BonusStation (Name, CustomerId, RegionId, LoadingTransportDestinationId, TransportVehicleTypeId, TransportVehicleCategoryId, TransferTypeId, PortionAmountSettlement, StartDate, EndDate, IsActive, IsDeleted) VALUES
  ('Durak', 1, 1, 1, 1, 1, 1, 50, '2020-01-01', '2099-12-31', 1, 0);

-- Market A's clearance of Istanbul for the clearance period above (20000), and of the same
-- period a year earlier (10000, no costs).
INSERT INTO CustomerClearance (Id, CustomerId, WarehouseId, ClearanceFromDate, ClearanceToDate, TotalTransferCount, TotalClearanceAmount, IsDeleted) VALUES
  (1, 1, 1, CURDATE() - INTERVAL 20 DAY, CURDATE() - INTERVAL 1 DAY, 12, 20000, 0),
  (2, 1, 1, CURDATE() - INTERVAL 20 DAY - INTERVAL 1 YEAR, CURDATE() - INTERVAL 1 DAY - INTERVAL 1 YEAR, 10, 10000, 0);

-- The live orders and waybills once more on fixed days (TO-005 and TO-006 from Istanbul on 12 March
-- 2023, TO-007 from Izmir the day before with its waybill on the 12th, TO-008 cancelled), for the
-- reports that group by month and year.
INSERT INTO TransportOrder (Id, TransportRequestId, TransportOrderStatusId, TransportOrderNumber, TransportOrderDate, IsDeleted, ServiceCode, TransferTypeId, TotalWeight) VALUES
  (5, 1, 1, 'TO-005', '2023-03-12', 0, 'S1', 1, 10), (6, 1, 1, 'TO-006', '2023-03-12', 0, 'S1', 1, 5),
  (7, 2, 1, 'TO-007', '2023-03-11', 0, 'S2', 1, 8), (8, 1, 2, 'TO-008', '2023-03-12', 0, 'S1', 1, 1);
INSERT INTO TransportOrderVehicle (Id, TransportVehicleId, TransportOrderId, DriverUserId, IsDeleted) VALUES (3, 1, 5, 1, 0), (4, 4, 7, 2, 0);
INSERT INTO TransportOrderWaybill (TransportOrderId, TransportOrderVehicleId, WaybillTypeId, WaybillNumber, VehicleLeaveKM, VehicleReturnKM, IsDeleted, CreatedOn) VALUES
  (5, 3, 1, 'W-005', 1000, 1150, 0, '2023-03-12 09:00'), (7, 4, 1, 'W-007', 500, 560, 0, '2023-03-12 11:00');
INSERT INTO TransportOrderVehicleRoute (TransportOrderId, TransportOrderVehicleId, TransportRequestDestinationId, IsDeleted) VALUES (5, 3, 2, 0);
