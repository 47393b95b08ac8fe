-- Rows for the SQL procedure tests: two orders of one vehicle in March 2024 with their route, rate cards,
-- bonus station, expenses, wages and fuel; a vehicle clearance and its formula; bids; bank accounts; messages;
-- membership packages.
SET SESSION sql_mode = '';
SET FOREIGN_KEY_CHECKS = 0;
REPLACE INTO `User` (Id, UserGuid, CompanyId, Email, UserAddedDate, LastActivityDate, IsActive) VALUES
 (1, UUID(), 1, 'u1@example.com', NOW(), NOW(), 1), (3, UUID(), 1, 'u3@example.com', NOW(), NOW(), 1),
 (7, UUID(), 1, 'u7@example.com', NOW(), NOW(), 1), (9, UUID(), 1, 'u9@example.com', NOW(), NOW(), 1);
REPLACE INTO Currency (Id, Name, CurrencyCode, CreatedOn) VALUES (1, 'Lira', 'TRY', NOW());
REPLACE INTO CurrentAccount (Id, Name, NationalId, Address1, CreatedOn) VALUES (7, 'Vehicle 34AB1', '1', 'Street', NOW());
REPLACE INTO TransportRequestDestinationType (Id,DestinationType,IsLoadingDestination,IsUnloadingDestination,IsActive,IsStandart) VALUES (1,'L',1,0,1,1),(2,'U',0,1,1,1);
REPLACE INTO TransportDestination (Id,CompanyId,CustomerId,DestinationName,CityId,TownId,CountryId,IsLoadingDestination,IsUnloadingDestination,AddedByUserId,RecordAddedDate,IsDeleted,TransportDestinationTypeId,CustomerLocationCode,WaybillNumber) VALUES
 (10,1,1,'Warehouse W',1,1,1,1,0,1,NOW(),0,1,NULL,0),(11,1,1,'Store A',1,1,1,0,1,1,NOW(),0,1,'A-11',0),(12,1,1,'Store B',2,1,1,0,1,1,NOW(),0,1,'B-12',0);
REPLACE INTO TransportDestinationDistance (BeginTransportDestinationId,EndTransportDestinationId,DistanceProviderId,DistanceAmount,ValidityStartDate,ValidityEndDate,CreatedOn,CreatedByUserId) VALUES
 (10,11,1,50,'2020-01-01','2030-01-01',NOW(),1),(10,12,1,120,'2020-01-01','2030-01-01',NOW(),1);
REPLACE INTO TransportRequestDestination (TransportRequestId,TransportDestinationId,TransportRequestDestinationTypeId,AddedByUserId,TransportationRouteSequence,IsDeleted) VALUES
 (1,10,1,1,1,0),(1,11,2,1,2,0),(1,12,2,1,3,0),(2,10,1,1,1,0),(2,11,2,1,2,0);
REPLACE INTO TransferType (Id,TransferTypeName,TransferTypeCode,BonusTypeId) VALUES (1,'Domestic',120,1);
REPLACE INTO TransportOrderStatus (Id,TransportOrderStatusDescription,IsDefaultStatus,IsVehicleAssigned,IsFinalized,IsClosed,IsCancelled,DisplayOrder,IsActive,IsStandart,IsMoving) VALUES (1,'open',1,0,0,0,0,1,1,1,0),(2,'cancel',0,0,0,0,1,2,1,1,0);
REPLACE INTO TransportOrder (Id,TransportRequestId,TransportOrderStatusId,CarrierCompanyId,ContractorCompanyId,TransportOrderNumber,TransportOrderDate,TransportOrderOpenedByUserId,TransportOrderCreatedByUserId,TransportOrderCreatedDate,IsDeleted,IsOwned,TransferTypeId,TotalWeight,TollFee) VALUES
 (1,1,1,1,1,'TE2403000001','2024-03-05 08:00',1,1,NOW(),0,1,1,0,40),(2,2,1,1,1,'TE2403000002','2024-03-31 18:00',1,1,NOW(),0,1,1,0,NULL),
 (3,2,1,1,1,'TE2404000001','2024-04-02',1,1,NOW(),0,1,1,0,NULL),(4,2,1,1,1,'TE2403000003','2024-03-06',1,1,NOW(),1,1,1,0,NULL),(5,2,2,1,1,'TE2403000004','2024-03-07',1,1,NOW(),0,1,1,0,NULL);
REPLACE INTO TransportVehicleType (Id,VehicleTypeDescription,CapacityVolumeM3,CapacityWeightTon,IsActive,IsStandart,IsDeleted) VALUES (1,'Truck',1,1,1,1,0);
REPLACE INTO TransportVehicleCategory (Id,CategoryCode,CategoryDescription,TransportVehicleClassId,CreatedOn,AddedByUserId,IsDeleted) VALUES (1,'K1','Frigo',1,NOW(),1,0);
REPLACE INTO TransportVehicle (Id,CompanyId,DriverUserId,TransportVehicleTypeId,TransportVehicleBoxTypeId,VehiclePlateNumber,VehicleAddedDate,AddedByUserId,IsDeleted,VehicleOwnershipId,TransportVehicleStatusId,ModelYear,TransportVehicleCategoryId,TransportVehicleFuelTypeId,ChassisOwnershipTypeId,AirConOwnershipTypeId,LiftOwnershipTypeId,VehicleKm,IsPassengerVehicle,IsServiceVehicle,IsActive,TransportVehicleClassId,IsDigitalTachograph) VALUES
 (1,1,1,1,1,'34AB1',NOW(),1,0,1,1,2020,1,1,1,1,1,0,0,0,1,1,0);
REPLACE INTO TransportOrderVehicle (Id,TransportVehicleId,TransportOrderId,DriverUserId,PlanReturnLoad,VehicleAssignedByUserId,VehicleAssignedDate,PlannedLoadingDate,IsDeleted) VALUES (1,1,1,1,0,1,NOW(),NOW(),0),(2,1,2,1,0,1,NOW(),NOW(),0);
REPLACE INTO WaybillType (Id,WaybillTypeName) VALUES (1,'E-Irsaliye');
REPLACE INTO TransportOrderWaybill (TransportOrderId,TransportOrderVehicleId,WaybillTypeId,WaybillNumber,VehicleLeaveKM,VehicleReturnKM,IsDeleted,CreatedOn,CreatedByUserId) VALUES (1,1,1,'W1',1000,1300,0,NOW(),1),(2,2,1,'W2',2000,2110,0,NOW(),1);
REPLACE INTO PriceType (Id,PriceTypeName) VALUES (1,'Sefer'),(2,'Km');
REPLACE INTO CustomerRateCard (CustomerId,TransferTypeId,TransportDestinationId,ParentTransportDestinationId,TransferPrice,ValidityStartDate,ValidityEndDate,KmRangeFrom,KmRangeTo,PriceTypeId,CurrencyId,IsDeleted,CreatedOn,CreatedByUserId) VALUES
 (1,1,12,10,1000,'2024-01-01','2024-12-31',NULL,NULL,1,1,0,NOW(),1),(1,1,12,10,1100,'2024-03-01','2024-03-31',NULL,NULL,1,1,0,NOW(),1),
 (1,1,NULL,10,5,'2024-01-01','2024-12-31',0,100,2,1,0,NOW(),1),(2,1,12,10,9999,'2024-01-01','2024-12-31',NULL,NULL,1,1,0,NOW(),1);
REPLACE INTO FreightPrice (TransportVehicleTypeId,TransportDestinationId,CurrencyId,EffectiveDate,Price,IsDeleted,CreatedOn,CreatedByUserId) VALUES (1,12,1,'2024-01-01',800,0,NOW(),1),(1,12,1,'2025-01-01',900,0,NOW(),1);
REPLACE INTO ExpenseType (Id,ExpenseTypeName,IsAddedToMilestone,IsAddedToSettlement,IsAddedToOwnedCost,IsAccountTransaction,IsDeleted,CreatedOn,CreatedByUserId) VALUES (1,'Köprü geçiş',0,1,0,0,0,NOW(),1),(2,'Yemek',0,0,0,1,0,NOW(),1);
REPLACE INTO TransportVehicleExpense (ExpenseTypeId,TransportOrderId,TransportVehicleId,ExpenseAmount,ExpenseDate,IsAnnualFee,ExpenseYear,IsDeleted,CreatedOn,CreatedByUserId) VALUES (1,1,1,60,'2024-03-05',0,2024,0,NOW(),1),(2,1,1,30,'2024-03-05',0,2024,0,NOW(),1);
REPLACE INTO BonusStation (Name, CustomerId, RegionId, LoadingTransportDestinationId, UnLoadingTransportDestinationId, TransportVehicleTypeId, TransportVehicleCategoryId, MaterialGroupId, MaterialProductGroupId, TransferTypeId, PortionAmountSettlement, PortionAmountClearance, StartDate, EndDate, PortionLowerBound, IsActive, IsDeleted, CreatedUserId, CreatedOn) VALUES
 ('B', 1, 1, 10, 12, 1, 1, 1, 1, 1, 75, 50, '2024-01-01', '2024-12-31', 1, 1, 0, 1, NOW()), ('Other region', 1, 2, 10, 12, 1, 1, 1, 1, 1, 99, 99, '2024-01-01', '2024-12-31', 1, 1, 0, 1, NOW());
REPLACE INTO TransportDestinationRegionMapping (TransportDestination_Id, Region_Id) VALUES (10, 1);
REPLACE INTO Material (Id, CompanyId, MaterialGroupId, MaterialDescription, AddedByUserId, RecordAddedDate, IsActive) VALUES (1, 1, 1, 'Goods', 1, NOW(), 1);
REPLACE INTO TransportRequestDestinationMaterial (Id, TransportRequestDestinationId, MaterialId, MaterialProductGroupId, OrderWeight, AddedByUserId, RecordAddedDate, TransportTypeId) VALUES (1, 2, 1, 1, 1, 1, NOW(), 1);
REPLACE INTO TransportOrderVehicleMaterial (TransportOrderId, TransportOrderVehicleId, TransportRequestDestinationMaterialId, OrderWeight, AddedByUserId, RecordAddedDate) VALUES (1, 1, 1, 1, 1, NOW());
REPLACE INTO CustomerClearance (Id,CompanyId,CustomerId,WarehouseId,CustomerClearanceDate,ClearanceFromDate,ClearanceToDate,TotalTransferCount,TotalClearanceAmount,CreatedByUserId,IsDeleted,IsApproved,ClearanceStatus,AutoDelete,ClearanceRunInSqlServer) VALUES (1,1,1,10,NOW(),'2024-03-01','2024-03-31',0,0,1,0,0,0,0,0);
REPLACE INTO TransportVehicleCurrentAccount (TransportVehicleId,CurrentAccountId,EffectiveDate,AssignedUserId,AssignedDate) VALUES (1,7,'2023-01-01',1,NOW());
REPLACE INTO TransportVehicleClearance (Id,CompanyId,TransportVehicleClearanceDate,ClearanceFromDate,ClearanceToDate,IsApproved,IsDeleted,CreatedOn,CreatedByUserId,CalculationTries,ClearanceStatus,TotalOrder,TotalVehicle,CalculatedVehicle) VALUES (5,1,NOW(),'2024-03-01','2024-03-31',0,0,NOW(),3,0,2,0,0,0);
REPLACE INTO Formula (Id,FormulaName,IsDeleted,CreatedOn,CreatedByUserId,IsDefault) VALUES (1,'Default',0,NOW(),1,1),(2,'Other',0,NOW(),1,0);
REPLACE INTO FormulaParameter (Id,FormulaParameterName,SqlFunctionName,SqlFunctionParameterNames,IsDeleted,CreatedOn,CreatedByUserId) VALUES
 (1,'Wage','dbo.PRM_WAGE','@dateFrom, @dateTo, @transportVehicleId, @transportVehicleTypeId, @regionId, @transportVehicleCategoryId',0,NOW(),1),
 (2,'Wage cut','dbo.PRM_WAGE_CUT','@transportVehicleId, @dateFrom, @dateTo',0,NOW(),1),
 (3,'Toll','PRM_TOLL_FEE','@transportVehicleId, @dateFrom, @dateTo',0,NOW(),1),
 (4,'Fuel','PRM_FUEL_DIFF','@transportVehicleId, @dateFrom, @dateTo',0,NOW(),1),
 (5,'Bonus','PRM_BONUS','@transportVehicleId, @dateFrom, @dateTo, @transportDestinationId',0,NOW(),1),
 (6,'Km','PRM_KM_BONUS','@transportVehicleId, @dateFrom, @dateTo, @materialProductGroupId, @cityId',0,NOW(),1),
 (7,'Promo','PRM_PROMOTION','@promotionTypeId, @dateFrom, @dateTo, @transportVehicleId, @transportVehicleTypeId, @regionId, @transportDestinationId, @materialProductGroupId',0,NOW(),1);
REPLACE INTO FormulaParameterMapping VALUES (1,1),(1,2),(1,3),(1,4),(1,5),(1,6),(1,7);
REPLACE INTO TransportVehicleExpense (ExpenseTypeId,TransportOrderId,TransportVehicleId,ExpenseAmount,ExpenseDate,IsAnnualFee,ExpenseYear,IsDeleted,CreatedOn,CreatedByUserId) VALUES (2,NULL,1,100,'2024-03-20',0,2024,0,NOW(),1);
REPLACE INTO TransportVehicleWage (TransportVehicleTypeId, Wage, EffectiveDate, CreatedOn, AddedByUserId, IsDeleted) VALUES (1, 30000, '2024-01-01', NOW(), 1, 0);
REPLACE INTO TransportVehicleWage (TransportVehicleId, Wage, EffectiveDate, CreatedOn, AddedByUserId, IsDeleted) VALUES (1, 36000, '2024-01-01', NOW(), 1, 0);
REPLACE INTO TransportVehicleDailyOutOfService (TransportVehicleId, NonWorkingDate, TransportVehicleStatusId, CreatedOn, CreatedByUserId) VALUES (1, '2024-03-10', 1, NOW(), 1), (1, '2024-03-11', 1, NOW(), 1), (1, '2024-04-11', 1, NOW(), 1);
REPLACE INTO FuelConsumptionRate (ConsumptionRate, TransportVehicleTypeId, TransportVehicleCategoryId, AddedByUserId, IsDeleted, CreatedOn) VALUES (30, 1, 1, 1, 0, NOW());
REPLACE INTO FuelPurchase (FuelProviderId, TransportVehicleId, TransactionDate, UnitPrice, Volume, TotalAmount, IsDeleted, CreatedOn, CreatedByUserId) VALUES (1, 1, '2024-03-06', 40, 100, 4000, 0, NOW(), 1);
REPLACE INTO BonusDetail (Id, BonusId, BonusTypeId, TransportVehicleTypeId, IsDeleted, CreatedUserId, CreatedOn) VALUES (1, 1, 1, 1, 0, 1, NOW());
REPLACE INTO BonusAmount (BonusDetailId, PortionLowerBound, PortionUpperBound, PortionAmount, IsDeleted, CreatedOn, CreatedUserId) VALUES (1, 0, 299, 100, 0, NOW(), 1), (1, 300, 999, 250, 0, NOW(), 1);
REPLACE INTO Promotion (PromotionTypeId, PromotionLowerBound, PromotionGivenCount, ValidityFromDate, ValidityToDate, PromotionAmount, IsDeleted, CreatedOn, CreadtedByUserId) VALUES
 (1, 2, 0, '2024-03-01', '2024-03-31', 500, 0, NOW(), 1), (1, 1, 1, '2024-03-01', '2024-03-31', 70, 0, NOW(), 1), (2, 1, 0, NULL, NULL, 1, 0, NOW(), 1);
REPLACE INTO TransportRequestBiddingStatus (Id, BiddingStatusDescription, IsDefaultStatus, IsBiddingClosed, IsBiddingAccepted, IsBiddingDenied, IsBiddingRevised, IsBiddingCancelled, IsActive, IsStandart) VALUES
 (1, 'Open', 1, 0, 0, 0, 0, 0, 1, 1), (2, 'Accepted', 0, 1, 1, 0, 0, 0, 1, 1), (3, 'Denied', 0, 1, 0, 1, 0, 0, 1, 1), (4, 'Cancelled', 0, 1, 0, 0, 0, 1, 1, 1);
REPLACE INTO TransportRequestBidding (Id, TransportRequestId, BiddingCompanyId, BiddingUserId, BiddingDate, TransportRequestBiddingStatusId) VALUES
 (1, 10, 1, 1, NOW(), 1), (2, 10, 2, 3, NOW(), 1), (3, 10, 3, 7, NOW(), 4), (4, 11, 3, 7, NOW(), 1);
REPLACE INTO BankAccount (Id, BankId, BankAccountName, IsDefault, IsActive, IsDeleted, RecordUpdateDate, LastUpdatedByUserId) VALUES
 (1, 1, 'A', 1, 1, 0, NOW(), 1), (2, 1, 'B', 1, 1, 0, NOW(), 1), (3, 1, 'C', 0, 1, 0, NOW(), 1);
REPLACE INTO UserMessage (Id, SenderUserId, MessageSubject, MessageBody, MessageDate) VALUES (3, 1, 'a', 'a', NOW()), (7, 1, 'b', 'b', NOW()), (12, 1, 'c', 'c', NOW());
REPLACE INTO UserMessageRecipient (UserMessageId, ReceiverUserId) VALUES (3, 9), (7, 9), (7, 3), (12, 9);
REPLACE INTO MembershipPackage (Id, PackageName, PriceCurrencyId, IsActive, IsRecommended, CreatedOn, CreatedByUserId) VALUES
 (1, 'Small', 1, 1, 1, NOW(), 1), (2, 'Medium', 1, 1, 1, NOW(), 1), (3, 'Large', 1, 1, 0, NOW(), 1);
SET FOREIGN_KEY_CHECKS = 1;
