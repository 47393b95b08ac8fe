-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The menu of the layout: one item per screen, shown to the users whose roles
-- hold one of the item's permission records (items without one are shown to every signed-in user).
INSERT INTO SiteMenuItem (Id, ParentId, SystemName, AppResource, ControllerName, ActionName, Visible, DisplayOrder) VALUES
(1, NULL, 'Home.Index', 'Web.Menu.Home.Index', 'Home', 'Index', 1, 1),
(2, NULL, 'Accounting.Invoices', 'Web.Menu.Accounting.Invoices', 'Accounting', 'Invoices', 1, 2),
(3, NULL, 'BankAccount.Banks', 'Web.Menu.BankAccount.Banks', 'BankAccount', 'Banks', 1, 3),
(4, NULL, 'Bonus.List', 'Web.Menu.Bonus.List', 'Bonus', 'List', 1, 4),
(5, NULL, 'BonusDetail.Index', 'Web.Menu.BonusDetail.Index', 'BonusDetail', 'Index', 1, 5),
(6, NULL, 'CompanyCategory.List', 'Web.Menu.CompanyCategory.List', 'CompanyCategory', 'List', 1, 6),
(7, NULL, 'Company.List', 'Web.Menu.Company.List', 'Company', 'List', 1, 7),
(8, NULL, 'Company.TransportationLicenses', 'Web.Menu.Company.TransportationLicenses', 'Company', 'TransportationLicenses', 1, 8),
(9, NULL, 'Company.CompanyTransportationLicenses', 'Web.Menu.Company.CompanyTransportationLicenses', 'Company', 'CompanyTransportationLicenses', 1, 9),
(10, NULL, 'Company.CompanyFinder', 'Web.Menu.Company.CompanyFinder', 'Company', 'CompanyFinder', 1, 10),
(11, NULL, 'Country.List', 'Web.Menu.Country.List', 'Country', 'List', 1, 11),
(12, NULL, 'CurrentAccount.List', 'Web.Menu.CurrentAccount.List', 'CurrentAccount', 'List', 1, 12),
(13, NULL, 'CustomerClearance.List', 'Web.Menu.CustomerClearance.List', 'CustomerClearance', 'List', 1, 13),
(14, NULL, 'Customer.List', 'Web.Menu.Customer.List', 'Customer', 'List', 1, 14),
(15, NULL, 'CustomerRateCard.List', 'Web.Menu.CustomerRateCard.List', 'CustomerRateCard', 'List', 1, 15),
(16, NULL, 'DashboardPanel.List', 'Web.Menu.DashboardPanel.List', 'DashboardPanel', 'List', 1, 16),
(17, NULL, 'ExpenseType.List', 'Web.Menu.ExpenseType.List', 'ExpenseType', 'List', 1, 17),
(18, NULL, 'Formula.List', 'Web.Menu.Formula.List', 'Formula', 'List', 1, 18),
(19, NULL, 'Formula.Operators', 'Web.Menu.Formula.Operators', 'Formula', 'Operators', 1, 19),
(20, NULL, 'Formula.Parameters', 'Web.Menu.Formula.Parameters', 'Formula', 'Parameters', 1, 20),
(21, NULL, 'FreightPrice.List', 'Web.Menu.FreightPrice.List', 'FreightPrice', 'List', 1, 21),
(22, NULL, 'FuelConsumptionRate.List', 'Web.Menu.FuelConsumptionRate.List', 'FuelConsumptionRate', 'List', 1, 22),
(23, NULL, 'FuelPriceFromCustomer.List', 'Web.Menu.FuelPriceFromCustomer.List', 'FuelPriceFromCustomer', 'List', 1, 23),
(24, NULL, 'FuelPurchase.Index', 'Web.Menu.FuelPurchase.Index', 'FuelPurchase', 'Index', 1, 24),
(25, NULL, 'FuelUnitPrice.List', 'Web.Menu.FuelUnitPrice.List', 'FuelUnitPrice', 'List', 1, 25),
(26, NULL, 'Import.Index', 'Web.Menu.Import.Index', 'Import', 'Index', 1, 26),
(27, NULL, 'Material.List', 'Web.Menu.Material.List', 'Material', 'List', 1, 27),
(28, NULL, 'MaterialGroup.List', 'Web.Menu.MaterialGroup.List', 'MaterialGroup', 'List', 1, 28),
(29, NULL, 'MaterialProductGroup.List', 'Web.Menu.MaterialProductGroup.List', 'MaterialProductGroup', 'List', 1, 29),
(30, NULL, 'Membership.Packages', 'Web.Menu.Membership.Packages', 'Membership', 'Packages', 1, 30),
(31, NULL, 'Promotion.List', 'Web.Menu.Promotion.List', 'Promotion', 'List', 1, 31),
(32, NULL, 'PromotionType.List', 'Web.Menu.PromotionType.List', 'PromotionType', 'List', 1, 32),
(33, NULL, 'Region.List', 'Web.Menu.Region.List', 'Region', 'List', 1, 33),
(34, NULL, 'Report.TOR_TransportOrderReport', 'Web.Menu.Report.TOR_TransportOrderReport', 'Report', 'TOR_TransportOrderReport', 1, 34),
(35, NULL, 'Report.ExpiringRequestsReport', 'Web.Menu.Report.ExpiringRequestsReport', 'Report', 'ExpiringRequestsReport', 1, 35),
(36, NULL, 'Report.UnassignedVehiclesReport', 'Web.Menu.Report.UnassignedVehiclesReport', 'Report', 'UnassignedVehiclesReport', 1, 36),
(37, NULL, 'Report.CR_CustomerReport', 'Web.Menu.Report.CR_CustomerReport', 'Report', 'CR_CustomerReport', 1, 37),
(38, NULL, 'Report.CR_DestinationReport', 'Web.Menu.Report.CR_DestinationReport', 'Report', 'CR_DestinationReport', 1, 38),
(39, NULL, 'Report.CR_DestinationAverageReport', 'Web.Menu.Report.CR_DestinationAverageReport', 'Report', 'CR_DestinationAverageReport', 1, 39),
(40, NULL, 'Report.CR_CustomerCompanyReport', 'Web.Menu.Report.CR_CustomerCompanyReport', 'Report', 'CR_CustomerCompanyReport', 1, 40),
(41, NULL, 'Report.CR_LoadingReport', 'Web.Menu.Report.CR_LoadingReport', 'Report', 'CR_LoadingReport', 1, 41),
(42, NULL, 'Report.CR_VehicleReport', 'Web.Menu.Report.CR_VehicleReport', 'Report', 'CR_VehicleReport', 1, 42),
(43, NULL, 'Report.OrdersReport', 'Web.Menu.Report.OrdersReport', 'Report', 'OrdersReport', 1, 43),
(44, NULL, 'Report.AssignedVehiclesReport', 'Web.Menu.Report.AssignedVehiclesReport', 'Report', 'AssignedVehiclesReport', 1, 44),
(45, NULL, 'ScheduleTask.List', 'Web.Menu.ScheduleTask.List', 'ScheduleTask', 'List', 1, 45),
(46, NULL, 'Setting.List', 'Web.Menu.Setting.List', 'Setting', 'List', 1, 46),
(47, NULL, 'System.Index', 'Web.Menu.System.Index', 'System', 'Index', 1, 47),
(48, NULL, 'Trailer.List', 'Web.Menu.Trailer.List', 'Trailer', 'List', 1, 48),
(49, NULL, 'TrailerType.List', 'Web.Menu.TrailerType.List', 'TrailerType', 'List', 1, 49),
(50, NULL, 'TransportDestination.List', 'Web.Menu.TransportDestination.List', 'TransportDestination', 'List', 1, 50),
(51, NULL, 'TransportDestinationDistance.List', 'Web.Menu.TransportDestinationDistance.List', 'TransportDestinationDistance', 'List', 1, 51),
(52, NULL, 'TransportDestinationDistanceProvider.List', 'Web.Menu.TransportDestinationDistanceProvider.List', 'TransportDestinationDistanceProvider', 'List', 1, 52),
(53, NULL, 'TransportDestinationPaidRoad.List', 'Web.Menu.TransportDestinationPaidRoad.List', 'TransportDestinationPaidRoad', 'List', 1, 53),
(54, NULL, 'TransportDestinationType.List', 'Web.Menu.TransportDestinationType.List', 'TransportDestinationType', 'List', 1, 54),
(55, NULL, 'TransportOrder.List', 'Web.Menu.TransportOrder.List', 'TransportOrder', 'List', 1, 55),
(56, NULL, 'TransportOrder.MyList', 'Web.Menu.TransportOrder.MyList', 'TransportOrder', 'MyList', 1, 56),
(57, NULL, 'TransportOrder.OrderStatuses', 'Web.Menu.TransportOrder.OrderStatuses', 'TransportOrder', 'OrderStatuses', 1, 57),
(58, NULL, 'TransportRequestBidding.RequestBiddingStatuses', 'Web.Menu.TransportRequestBidding.RequestBiddingStatuses', 'TransportRequestBidding', 'RequestBiddingStatuses', 1, 58),
(59, NULL, 'TransportRequestBidding.MyBiddings', 'Web.Menu.TransportRequestBidding.MyBiddings', 'TransportRequestBidding', 'MyBiddings', 1, 59),
(60, NULL, 'TransportRequest.InvitedList', 'Web.Menu.TransportRequest.InvitedList', 'TransportRequest', 'InvitedList', 1, 60),
(61, NULL, 'TransportRequest.WatchList', 'Web.Menu.TransportRequest.WatchList', 'TransportRequest', 'WatchList', 1, 61),
(62, NULL, 'TransportRequest.RequestStatuses', 'Web.Menu.TransportRequest.RequestStatuses', 'TransportRequest', 'RequestStatuses', 1, 62),
(63, NULL, 'TransportRequest.List', 'Web.Menu.TransportRequest.List', 'TransportRequest', 'List', 1, 63),
(64, NULL, 'TransportRequest.MyRequests', 'Web.Menu.TransportRequest.MyRequests', 'TransportRequest', 'MyRequests', 1, 64),
(65, NULL, 'TransportRequestDestination.DestinationTypes', 'Web.Menu.TransportRequestDestination.DestinationTypes', 'TransportRequestDestination', 'DestinationTypes', 1, 65),
(66, NULL, 'TransportStatus.List', 'Web.Menu.TransportStatus.List', 'TransportStatus', 'List', 1, 66),
(67, NULL, 'TransportType.List', 'Web.Menu.TransportType.List', 'TransportType', 'List', 1, 67),
(68, NULL, 'TransportVehicleClearance.List', 'Web.Menu.TransportVehicleClearance.List', 'TransportVehicleClearance', 'List', 1, 68),
(69, NULL, 'TransportVehicle.VehicleTypes', 'Web.Menu.TransportVehicle.VehicleTypes', 'TransportVehicle', 'VehicleTypes', 1, 69),
(70, NULL, 'TransportVehicle.DailyOutOfService', 'Web.Menu.TransportVehicle.DailyOutOfService', 'TransportVehicle', 'DailyOutOfService', 1, 70),
(71, NULL, 'TransportVehicle.TillTypeList', 'Web.Menu.TransportVehicle.TillTypeList', 'TransportVehicle', 'TillTypeList', 1, 71),
(72, NULL, 'TransportVehicle.ClimateTypeList', 'Web.Menu.TransportVehicle.ClimateTypeList', 'TransportVehicle', 'ClimateTypeList', 1, 72),
(73, NULL, 'TransportVehicle.LiftTypeList', 'Web.Menu.TransportVehicle.LiftTypeList', 'TransportVehicle', 'LiftTypeList', 1, 73),
(74, NULL, 'TransportVehicle.InsuranceCompanyList', 'Web.Menu.TransportVehicle.InsuranceCompanyList', 'TransportVehicle', 'InsuranceCompanyList', 1, 74),
(75, NULL, 'TransportVehicle.VehicleOwnershipList', 'Web.Menu.TransportVehicle.VehicleOwnershipList', 'TransportVehicle', 'VehicleOwnershipList', 1, 75),
(76, NULL, 'TransportVehicle.List', 'Web.Menu.TransportVehicle.List', 'TransportVehicle', 'List', 1, 76),
(77, NULL, 'TransportVehicleOwnershipType.List', 'Web.Menu.TransportVehicleOwnershipType.List', 'TransportVehicleOwnershipType', 'List', 1, 77),
(78, NULL, 'TransportVehicleStatus.List', 'Web.Menu.TransportVehicleStatus.List', 'TransportVehicleStatus', 'List', 1, 78),
(79, NULL, 'TransportVehicleTollType.List', 'Web.Menu.TransportVehicleTollType.List', 'TransportVehicleTollType', 'List', 1, 79),
(80, NULL, 'TransportVehicleWage.List', 'Web.Menu.TransportVehicleWage.List', 'TransportVehicleWage', 'List', 1, 80),
(81, NULL, 'TransportationLicense.List', 'Web.Menu.TransportationLicense.List', 'TransportationLicense', 'List', 1, 81),
(82, NULL, 'UETDSLoadType.List', 'Web.Menu.UETDSLoadType.List', 'UETDSLoadType', 'List', 1, 82),
(83, NULL, 'UETDSTransportNotificationCancelCode.List', 'Web.Menu.UETDSTransportNotificationCancelCode.List', 'UETDSTransportNotificationCancelCode', 'List', 1, 83),
(84, NULL, 'UETDSTransportNotification.List', 'Web.Menu.UETDSTransportNotification.List', 'UETDSTransportNotification', 'List', 1, 84),
(85, NULL, 'UETDSTransportNotificationStatus.List', 'Web.Menu.UETDSTransportNotificationStatus.List', 'UETDSTransportNotificationStatus', 'List', 1, 85),
(86, NULL, 'UnitOfMeasure.List', 'Web.Menu.UnitOfMeasure.List', 'UnitOfMeasure', 'List', 1, 86),
(87, NULL, 'UserManagement.List', 'Web.Menu.UserManagement.List', 'UserManagement', 'List', 1, 87),
(88, NULL, 'UserManagement.CompanyUsers', 'Web.Menu.UserManagement.CompanyUsers', 'UserManagement', 'CompanyUsers', 1, 88),
(89, NULL, 'UserManagement.CompanyRoles', 'Web.Menu.UserManagement.CompanyRoles', 'UserManagement', 'CompanyRoles', 1, 89),
(90, NULL, 'UserManagement.Roles', 'Web.Menu.UserManagement.Roles', 'UserManagement', 'Roles', 1, 90),
(91, NULL, 'UserMessage.Inbox', 'Web.Menu.UserMessage.Inbox', 'UserMessage', 'Inbox', 1, 91),
(92, NULL, 'Vehicle.BrandList', 'Web.Menu.Vehicle.BrandList', 'Vehicle', 'BrandList', 1, 92),
(93, NULL, 'WaybillType.List', 'Web.Menu.WaybillType.List', 'WaybillType', 'List', 1, 93),
(94, NULL, 'EmailAccount.List', 'Web.Menu.EmailAccount.List', 'EmailAccount', 'List', 1, 94);
GO
INSERT INTO SiteMenuItem_PermissionRecord_Mapping (SiteMenuItem_Id, PermissionRecord_Id)
SELECT m.Id, p.Id FROM SiteMenuItem m JOIN PermissionRecord p ON p.SystemName = CASE m.SystemName
  WHEN 'Accounting.Invoices' THEN 'ManageInvoice'
  WHEN 'BankAccount.Banks' THEN 'ManageBanks'
  WHEN 'Bonus.List' THEN 'ManageBonus'
  WHEN 'BonusDetail.Index' THEN 'ManageBonus'
  WHEN 'CompanyCategory.List' THEN 'ManageCompanyCategories'
  WHEN 'Company.List' THEN 'ManageCompanies'
  WHEN 'Company.TransportationLicenses' THEN 'ManageCompanyTransportationLicenses'
  WHEN 'Company.CompanyTransportationLicenses' THEN 'ManageCompanyTransportationLicenseUploads'
  WHEN 'Company.CompanyFinder' THEN 'ManageCompanyFinder'
  WHEN 'Country.List' THEN 'ManageCountries'
  WHEN 'CurrentAccount.List' THEN 'ManageCurrentAccounts'
  WHEN 'CustomerClearance.List' THEN 'ManageCustomerClearances'
  WHEN 'Customer.List' THEN 'ManageCustomers'
  WHEN 'CustomerRateCard.List' THEN 'ManageCustomerRateCard'
  WHEN 'DashboardPanel.List' THEN 'ManageDashboardPanels'
  WHEN 'ExpenseType.List' THEN 'ManageExpenseTypes'
  WHEN 'Formula.List' THEN 'ManageFormulas'
  WHEN 'Formula.Operators' THEN 'ManageFormulaMathOperators'
  WHEN 'Formula.Parameters' THEN 'ManageFormulaParameters'
  WHEN 'FreightPrice.List' THEN 'ManageFreightPrice'
  WHEN 'FuelConsumptionRate.List' THEN 'ManageFuelConsumptionRate'
  WHEN 'FuelPriceFromCustomer.List' THEN 'ManageFuelPriceFromCustomer'
  WHEN 'FuelPurchase.Index' THEN 'ManageFuelPurchases'
  WHEN 'FuelUnitPrice.List' THEN 'ManageFuelPurchases'
  WHEN 'Material.List' THEN 'ManageMaterials'
  WHEN 'MaterialGroup.List' THEN 'ManageMaterialGroups'
  WHEN 'MaterialProductGroup.List' THEN 'ManageMaterialProductGroups'
  WHEN 'Membership.Packages' THEN 'ManageMembershipPackages'
  WHEN 'Promotion.List' THEN 'ManagePromotion'
  WHEN 'PromotionType.List' THEN 'ManagePromotion'
  WHEN 'Region.List' THEN 'ManageRegions'
  WHEN 'Report.TOR_TransportOrderReport' THEN 'ManageTransportOrderReports'
  WHEN 'Report.ExpiringRequestsReport' THEN 'ManageReports'
  WHEN 'Report.UnassignedVehiclesReport' THEN 'ManageReports'
  WHEN 'Report.CR_CustomerReport' THEN 'ManageCustomerReports1'
  WHEN 'Report.CR_DestinationReport' THEN 'ManageCustomerReports1'
  WHEN 'Report.CR_DestinationAverageReport' THEN 'ManageCustomerReports1'
  WHEN 'Report.CR_CustomerCompanyReport' THEN 'ManageCustomerReports1'
  WHEN 'Report.CR_LoadingReport' THEN 'ManageCustomerReports1'
  WHEN 'Report.CR_VehicleReport' THEN 'ManageCustomerReports2'
  WHEN 'Report.OrdersReport' THEN 'ManageReports'
  WHEN 'Report.AssignedVehiclesReport' THEN 'ManageReports'
  WHEN 'ScheduleTask.List' THEN 'ManageScheduleTasks'
  WHEN 'Setting.List' THEN 'ManageSettings'
  WHEN 'Trailer.List' THEN 'ManageTrailers'
  WHEN 'TrailerType.List' THEN 'ManageTrailerTypes'
  WHEN 'TransportDestination.List' THEN 'ManageTransportDestinations'
  WHEN 'TransportDestinationDistance.List' THEN 'ManageTransportDestinationDistances'
  WHEN 'TransportDestinationDistanceProvider.List' THEN 'ManageTransportDestinationDistanceProviders'
  WHEN 'TransportDestinationPaidRoad.List' THEN 'ManageTransportDestinationPaidRoads'
  WHEN 'TransportDestinationType.List' THEN 'ManageTransportDestinationTypes'
  WHEN 'TransportOrder.List' THEN 'ManageTransportOrdersAssigned'
  WHEN 'TransportOrder.MyList' THEN 'ManageTransportOrdersOpened'
  WHEN 'TransportOrder.OrderStatuses' THEN 'ManageTransportOrderStatuses'
  WHEN 'TransportRequestBidding.RequestBiddingStatuses' THEN 'ManageTransportRequestBiddingStatuses'
  WHEN 'TransportRequestBidding.MyBiddings' THEN 'ManageTransportRequestMyBiddings'
  WHEN 'TransportRequest.InvitedList' THEN 'ManageTransportRequests'
  WHEN 'TransportRequest.WatchList' THEN 'ManageTransportRequestWatchLists'
  WHEN 'TransportRequest.RequestStatuses' THEN 'ManageTransportRequestStatuses'
  WHEN 'TransportRequest.List' THEN 'ManageTransportRequests'
  WHEN 'TransportRequest.MyRequests' THEN 'ManageMyTransportRequests'
  WHEN 'TransportRequestDestination.DestinationTypes' THEN 'ManageTransportRequestDestinationTypes'
  WHEN 'TransportStatus.List' THEN 'ManageTransportStatuses'
  WHEN 'TransportType.List' THEN 'ManageTransportTypes'
  WHEN 'TransportVehicleClearance.List' THEN 'ManageTransportVehicleClearance'
  WHEN 'TransportVehicle.VehicleTypes' THEN 'ManageTransportVehicleTypes'
  WHEN 'TransportVehicle.DailyOutOfService' THEN 'ManageTransportVehicleDailyOutOfServices'
  WHEN 'TransportVehicle.TillTypeList' THEN 'TransportVehicleTillTypes'
  WHEN 'TransportVehicle.ClimateTypeList' THEN 'TransportVehicleClimateTypes'
  WHEN 'TransportVehicle.LiftTypeList' THEN 'TransportVehicleLiftTypes'
  WHEN 'TransportVehicle.InsuranceCompanyList' THEN 'TransportVehicleInsuranceCompanies'
  WHEN 'TransportVehicle.VehicleOwnershipList' THEN 'VehicleOwnershipStatuses'
  WHEN 'TransportVehicle.List' THEN 'ManageTransportVehicles'
  WHEN 'TransportVehicleOwnershipType.List' THEN 'ManageTransportVehicleOwnershipTypes'
  WHEN 'TransportVehicleStatus.List' THEN 'ManageTransportVehicleStatuses'
  WHEN 'TransportVehicleTollType.List' THEN 'ManageTransportVehicleTollTypes'
  WHEN 'TransportVehicleWage.List' THEN 'ManageTransportVehicleWage'
  WHEN 'TransportationLicense.List' THEN 'ManageTransportationLicenses'
  WHEN 'UETDSLoadType.List' THEN 'ManageUETDSNotifications'
  WHEN 'UETDSTransportNotificationCancelCode.List' THEN 'ManageUETDSNotifications'
  WHEN 'UETDSTransportNotification.List' THEN 'ManageUETDSNotifications'
  WHEN 'UETDSTransportNotificationStatus.List' THEN 'ManageUETDSNotifications'
  WHEN 'UnitOfMeasure.List' THEN 'ManageUnitOfMeasures'
  WHEN 'UserManagement.List' THEN 'ManageUsers'
  WHEN 'UserManagement.CompanyUsers' THEN 'ManageCompanyUsers'
  WHEN 'UserManagement.CompanyRoles' THEN 'ManageCompanyUsers'
  WHEN 'UserManagement.Roles' THEN 'ManageUserRoles'
  WHEN 'Vehicle.BrandList' THEN 'ManageVehicleBrands'
  WHEN 'WaybillType.List' THEN 'ManageWaybillTypes'
  WHEN 'EmailAccount.List' THEN 'ManageEmailAccounts'
  END;
