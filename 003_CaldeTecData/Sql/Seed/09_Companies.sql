-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The company categories (ids of CompanyCategoryEnum) and the roles a new
-- company's users get, the administrator's company, the fuel card companies with their API accounts
-- (the Shell and Petrol Ofisi stand-ins on 127.0.0.1), and the fuel providers.
INSERT INTO CompanyCategory (Id, CategoryName, CategoryIconClass, IsTruckDriver, IsBroker, IsLogisticsCarrier, IsShipper, IsActive) VALUES
(1, 'Yük Sahibi', 'fa-industry', 0, 0, 0, 1, 1), (2, 'Taşıyıcı', 'fa-truck', 0, 0, 1, 0, 1),
(3, 'Tedarikçi', 'fa-handshake-o', 0, 0, 0, 0, 1), (4, 'PTT Taşıma Firması', 'fa-envelope', 0, 0, 1, 0, 1);
GO
INSERT INTO CompanyCategoryRoles (CompanyCategoryId, UserRoleId)
SELECT 1, Id FROM UserRole WHERE SystemName IN ('ShipperAdministrator', 'ShipperEmployee')
UNION ALL SELECT 2, Id FROM UserRole WHERE SystemName IN ('LogisticsCarrierAdministrator', 'LogisticsCarrierEmployee');
GO
INSERT INTO Company (Id, CompanyName, CompanyCategoryId, RegisteredByUserId, Phone, TransportInsuranceEnabled, CurrentCredits, IsBlocked, IsShipperAssignVehicle, CompanyStatusId, ApprovedDate, IsFirstSaved) VALUES
(1, 'CALDETEC', 1, 1, '0000000000', 0, 0, 0, 0, 20, NOW(), 1),
(2, 'CALMENIA', 2, 1, '0000000000', 0, 0, 0, 0, 20, NOW(), 1),
(3, 'FILO', 2, 1, '0000000000', 0, 0, 0, 0, 20, NOW(), 1),
(4, 'FLO', 2, 1, '0000000000', 0, 0, 0, 0, 20, NOW(), 1);
GO
UPDATE User SET CompanyId = 1 WHERE Id = 1;
GO
INSERT INTO CompanyApi (CompanyId, ApiTypes, ApiName, ApiCustomerCode, ApiUserId, ApiPassword, ApiBranchCode, Host, ApiUrl, IsDeleted, CreatedOn, CreatedByUserId) VALUES
(2, 0, 'live_customersalestransaction', 'C100200', 'calmenia.tts', 'Shell-Calmenia-1', 'C100200', 'http://127.0.0.1:8092/CustomerSalesTransaction', NULL, 0, NOW(), 1),
(3, 0, 'live_customersalestransaction', 'C100300', 'filo.tts', 'Shell-Filo-1', 'C100300', 'http://127.0.0.1:8092/CustomerSalesTransaction', NULL, 0, NOW(), 1),
(4, 0, 'live_petrolofisiapi', NULL, 'flo.po', 'PO-Flo-1', NULL, NULL, 'http://127.0.0.1:8093/api', 0, NOW(), 1);
GO
INSERT INTO FuelProvider (Name, IsDeleted, CreatedOn) VALUES ('Shell', 0, NOW()), ('Petrol Ofisi', 0, NOW());
