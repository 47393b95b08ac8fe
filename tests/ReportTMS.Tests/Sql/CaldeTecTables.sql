-- Test only: the few CaldeTec tables ReportTMS reads, as the admin program's EF maps name them
-- (tables singular, columns = property names), for a test database where the admin schema is
-- absent. Idempotent.
CREATE TABLE IF NOT EXISTS `User` (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserGuid char(36) NOT NULL,
  Email varchar(1000) NULL,
  Password longtext NULL,
  PasswordFormatId int NOT NULL,
  PasswordSalt longtext NULL,
  IsActive tinyint(1) NOT NULL,
  IsDeleted tinyint(1) NOT NULL,
  FirstName longtext NULL,
  LastName longtext NULL,
  UserAddedDate datetime NOT NULL,
  LastActivityDate datetime NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS UserRole (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CompanyId int NULL,
  Name varchar(255) NOT NULL,
  Active tinyint(1) NOT NULL,
  IsSystemRole tinyint(1) NOT NULL,
  SystemName varchar(255) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS User_UserRole_Mapping (
  User_Id int NOT NULL,
  UserRole_Id int NOT NULL,
  PRIMARY KEY (User_Id, UserRole_Id)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Language (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name varchar(100) NOT NULL,
  LanguageCulture varchar(20) NOT NULL,
  UniqueSeoCode varchar(2) NULL,
  FlagImageFileName varchar(50) NULL,
  Rtl tinyint(1) NOT NULL,
  DefaultCurrencyId int NOT NULL,
  Published tinyint(1) NOT NULL,
  DisplayOrder int NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS LocaleStringResource (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LanguageId int NOT NULL,
  ResourceName varchar(200) NOT NULL,
  ResourceValue longtext NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Setting (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name varchar(200) NOT NULL,
  Value varchar(2000) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Store (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Name varchar(400) NOT NULL,
  Url varchar(400) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS Picture (
  Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MimeType varchar(40) NOT NULL
) DEFAULT CHARSET=utf8mb4;

-- The transport tables the report procedures read (only the columns they use and those the
-- admin program requires).
CREATE TABLE IF NOT EXISTS User_AuthorizedTransportDestination_Mapping (User_Id int NOT NULL, TransportDestination_Id int NOT NULL, PRIMARY KEY (User_Id, TransportDestination_Id));
CREATE TABLE IF NOT EXISTS User_ResponsableWarehouse_Mapping (User_Id int NOT NULL, TransportDestination_Id int NOT NULL, PRIMARY KEY (User_Id, TransportDestination_Id));
CREATE TABLE IF NOT EXISTS Region (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, Name longtext NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS City (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CityName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS Customer (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CustomerName longtext NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportDestinationType (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, DestinationTypeName longtext NOT NULL, IsWarehouse tinyint(1) NOT NULL, IsStore tinyint(1) NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportDestination (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CustomerId int NOT NULL, DestinationName longtext NOT NULL, CityId int NOT NULL,
  ParentTransportDestinationId int NULL, TransportDestinationTypeId int NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportDestinationRegionMapping (TransportDestination_Id int NOT NULL, Region_Id int NOT NULL, PRIMARY KEY (TransportDestination_Id, Region_Id));
CREATE TABLE IF NOT EXISTS TransportVehicleType (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, VehicleTypeDescription longtext NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleCategory (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CategoryDescription longtext NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicle (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleTypeId int NOT NULL, TransportVehicleCategoryId int NOT NULL,
  VehiclePlateNumber longtext NOT NULL, VehicleNote longtext NULL, AxleCount int NULL, TransportVehicleLicenseOwnerId int NULL, VehicleOwnershipId int NOT NULL DEFAULT 1, IsDeleted tinyint(1) NOT NULL, IsActive tinyint(1) NOT NULL, VehicleEntryDate datetime NULL, VehicleLeaveDate datetime NULL, LeaveReason longtext NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleDestination (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleId int NOT NULL, TransportDestinationId int NOT NULL, IsRegisteredWarehouse tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportVehicleStatus (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleStatusName longtext NOT NULL, IsWorking tinyint(1) NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleDailyOutOfService (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleId int NOT NULL, NonWorkingDate datetime NOT NULL, TransportVehicleStatusId int NOT NULL);
CREATE TABLE IF NOT EXISTS CurrentAccount (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, Name varchar(200) NOT NULL, IntegrationNumber longtext NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleCurrentAccount (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleId int NOT NULL, CurrentAccountId int NOT NULL, EffectiveDate datetime NOT NULL);
CREATE TABLE IF NOT EXISTS FuelPurchase (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleId int NOT NULL, TransactionDate datetime NOT NULL, Volume decimal(18,2) NOT NULL, TotalAmount decimal(18,2) NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS FuelUnitPrice (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportDestinationId int NOT NULL, PriceDate datetime NOT NULL, UnitPrice decimal(18,2) NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS VehicleOwnership (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, VehicleOwnershipType longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransferType (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransferTypeName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS WaybillType (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, WaybillTypeName longtext NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportOrderStatus (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportOrderStatusDescription longtext NOT NULL, IsCancelled tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportRequestDestination (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportRequestId int NOT NULL, TransportDestinationId int NOT NULL, TransportationRouteSequence int NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportOrder (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportRequestId int NOT NULL, TransportOrderStatusId int NOT NULL, TransportOrderNumber longtext NOT NULL,
  TransportOrderDate datetime NOT NULL, IsDeleted tinyint(1) NOT NULL, ServiceCode longtext NULL, TransferTypeId int NOT NULL, TotalWeight decimal(18,2) NOT NULL DEFAULT 0) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportOrderVehicle (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleId int NOT NULL, TransportOrderId int NOT NULL, DriverUserId int NOT NULL, TrailerId int NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportOrderWaybill (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportOrderId int NOT NULL, TransportOrderVehicleId int NOT NULL, WaybillTypeId int NOT NULL,
  WaybillNumber longtext NULL, VehicleLeaveKM int NULL, VehicleReturnKM int NULL, IsDeleted tinyint(1) NOT NULL, CreatedOn datetime NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportOrderVehicleRoute (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportOrderId int NOT NULL, TransportOrderVehicleId int NOT NULL, TransportRequestDestinationId int NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportDestinationDistance (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, BeginTransportDestinationId int NOT NULL, EndTransportDestinationId int NOT NULL, DistanceAmount decimal(18,2) NOT NULL);
CREATE TABLE IF NOT EXISTS ExpenseType (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, ExpenseTypeName longtext NOT NULL, IsAddedToMilestone tinyint(1) NOT NULL,
  IsAddedToSettlement tinyint(1) NOT NULL, IsAddedToOwnedCost tinyint(1) NOT NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleExpense (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, ExpenseTypeId int NOT NULL, TransportOrderId int NULL, TransportVehicleId int NULL,
  ExpenseAmount decimal(18,2) NOT NULL, ExpenseDate datetime NOT NULL, Comment longtext NULL, IsDeleted tinyint(1) NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS FuelConsumptionRate (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, ConsumptionRate decimal(18,2) NOT NULL, RegionId int NULL, TransportVehicleTypeId int NOT NULL,
  MaterialProductGroupId int NULL, TransportVehicleCategoryId int NOT NULL, TransportVehicleId int NULL, SecondAxleAdditionalRate decimal(18,2) NULL,
  ThirdAxleAdditionalRate decimal(18,2) NULL, TrailerAdditionalRate decimal(18,2) NULL, CustomerId int NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS MaterialProductGroup (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, ProductGroupName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportRequestDestinationMaterial (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, MaterialId int NOT NULL, MaterialProductGroupId int NOT NULL);
CREATE TABLE IF NOT EXISTS TransportOrderVehicleMaterial (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportOrderVehicleId int NOT NULL, TransportRequestDestinationMaterialId int NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS Company (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CompanyName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleLicenseOwner (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, LicenseOwnerName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleWage (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, RegionId int NULL, TransportVehicleTypeId int NULL, TransportVehicleCategoryId int NULL,
  TransportVehicleId int NULL, Wage decimal(18,2) NOT NULL, EffectiveDate datetime NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportVehicleClearance (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CompanyId int NOT NULL, TransportVehicleId int NULL, TransportDestinationId int NULL,
  TransportVehicleClearanceDate datetime NOT NULL, ClearanceFromDate datetime NOT NULL, ClearanceToDate datetime NOT NULL, IsApproved tinyint(1) NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS TransportVehicleClearanceBalance (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleClearanceId int NOT NULL, CurrentAccountId int NOT NULL,
  TotalTransferCount int NOT NULL, TotalClearanceAmount decimal(18,2) NOT NULL, TotalActualKM int NULL, TotalExtraKM int NULL, TotalFuelNeed decimal(18,2) NULL,
  TotalFuelPurchased decimal(18,2) NULL, SelectedFuelPurchased decimal(18,2) NULL, SelectedFuelPurchasedFurthestKm decimal(18,2) NULL, FuelUnitPrice decimal(18,2) NULL,
  MaxConsumptionRate decimal(18,2) NULL, PlateNumber longtext NULL, IsDeleted tinyint(1) NOT NULL, NonWorkingDaysCount int NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS TransportVehicleClearanceBalanceDetail (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, TransportVehicleClearanceBalanceId int NOT NULL, FormulaParameterId int NOT NULL,
  CalculatedValue decimal(18,2) NOT NULL, IsDeleted tinyint(1) NOT NULL, TransportDestinationId int NOT NULL);
CREATE TABLE IF NOT EXISTS FormulaParameter (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, FormulaParameterName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS Bank (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, BankName longtext NOT NULL) DEFAULT CHARSET=utf8mb4;
CREATE TABLE IF NOT EXISTS BankAccount (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, BankId int NOT NULL, BankAccountIban longtext NULL, IsDefault tinyint(1) NOT NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS CurrentAccountBankAccount (CurrentAccount_Id int NOT NULL, BankAccount_Id int NOT NULL, PRIMARY KEY (CurrentAccount_Id, BankAccount_Id));
CREATE TABLE IF NOT EXISTS CustomerRateCard (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CustomerId int NOT NULL, TransferTypeId int NOT NULL, TransportDestinationId int NULL,
  ParentTransportDestinationId int NULL, TransportVehicleTypeId int NULL, TransportVehicleCategoryId int NULL, TransferPrice decimal(18,2) NOT NULL, ValidityStartDate datetime NOT NULL,
  ValidityEndDate datetime NOT NULL, KmRangeFrom decimal(18,2) NULL, KmRangeTo decimal(18,2) NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS BonusStation (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CustomerId int NOT NULL, RegionId int NULL, LoadingTransportDestinationId int NULL, TransportVehicleTypeId int NULL,
  PortionAmountSettlement decimal(18,2) NOT NULL, StartDate datetime NOT NULL, EndDate datetime NOT NULL, IsActive tinyint(1) NOT NULL, TransferTypeId int NULL, IsDeleted tinyint(1) NOT NULL);
CREATE TABLE IF NOT EXISTS CustomerClearance (Id int NOT NULL AUTO_INCREMENT PRIMARY KEY, CustomerId int NOT NULL, WarehouseId int NOT NULL, ClearanceFromDate datetime NOT NULL,
  ClearanceToDate datetime NOT NULL, TotalTransferCount int NOT NULL, TotalClearanceAmount decimal(18,2) NOT NULL, IsDeleted tinyint(1) NOT NULL);
