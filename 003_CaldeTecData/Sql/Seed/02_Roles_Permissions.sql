-- Seed rows of a new CaldeTec database (run once by CaldeTec.Data.MariaDbDataProvider.InitDatabase
-- after the schema and the procedures). The system roles, every permission record of StandardPermissionProvider,
-- and their mapping: the system administrators get every permission, the other roles their defaults.
INSERT INTO UserRole (Id, CompanyId, Name, Active, IsSystemRole, SystemName, IsCompanyAdminRole, IsCompanyEmployeeRole, IsOwnerAdminRole) VALUES
(1, NULL, 'SystemAdministrator', 1, 1, 'SystemAdministrator', 0, 0, 0),
(2, NULL, 'SystemClient', 1, 1, 'SystemClient', 0, 0, 0),
(3, NULL, 'Driver', 1, 1, 'Driver', 0, 0, 0),
(4, NULL, 'Guest', 1, 1, 'Guest', 0, 0, 0),
(5, NULL, 'BrokerAdministrator', 1, 1, 'BrokerAdministrator', 1, 0, 0),
(6, NULL, 'BrokerEmployee', 1, 1, 'BrokerEmployee', 0, 1, 0),
(7, NULL, 'LogisticsCarrierAdministrator', 1, 1, 'LogisticsCarrierAdministrator', 1, 0, 0),
(8, NULL, 'LogisticsCarrierEmployee', 1, 1, 'LogisticsCarrierEmployee', 0, 1, 0),
(9, NULL, 'ShipperAdministrator', 1, 1, 'ShipperAdministrator', 1, 0, 0),
(10, NULL, 'ShipperEmployee', 1, 1, 'ShipperEmployee', 0, 1, 0),
(11, NULL, 'Support', 1, 1, 'Support', 0, 0, 0),
(12, NULL, 'Operational', 1, 1, 'Operational', 0, 0, 0),
(13, NULL, 'OwnerAdministrator', 1, 1, 'OwnerAdministrator', 0, 0, 1),
(14, NULL, 'OwnerEmployee', 1, 1, 'OwnerEmployee', 0, 0, 0),
(15, NULL, 'RegionManager', 1, 1, 'RegionManager', 0, 0, 0),
(16, NULL, 'MainRegionManager', 1, 1, 'MainRegionManager', 0, 0, 0),
(17, NULL, 'WarehouseManager', 1, 1, 'WarehouseManager', 0, 0, 0),
(18, NULL, 'Accounting', 1, 1, 'Accounting', 0, 0, 0),
(19, NULL, 'DataManager', 1, 1, 'DataManager', 0, 0, 0),
(20, NULL, 'CompanyAdministrator', 1, 1, 'CompanyAdministrator', 0, 0, 0);
GO
INSERT INTO PermissionRecord (Id, Name, SystemName, Category, IsActive) VALUES
(1, 'Sistem Erişimi', 'SystemAccess', 'System', 1),
(2, 'Ülkeler', 'ManageCountries', 'Directory', 1),
(3, 'Şehirler', 'ManageCities', 'Directory', 1),
(4, 'İlçeler', 'ManageTowns', 'Directory', 1),
(5, 'Kullanıcılar', 'ManageUsers', 'Users', 1),
(6, 'Kullanıcı Rolleri', 'ManageUserRoles', 'Users', 1),
(7, 'Yetki Erişimleri', 'ManageACL', 'Users', 1),
(8, 'Mesaj Şablonları', 'ManageMessageTemplates', 'Content Management', 1),
(9, 'Dashboard Panelleri', 'ManageDashboardPanels', 'Content Management', 1),
(10, 'Ayarlar', 'ManageSettings', 'Configuration', 1),
(11, 'Diller', 'ManageLanguages', 'Configuration', 1),
(12, 'Para Birimleri', 'ManageCurrencies', 'Configuration', 1),
(13, 'Aktivite Günlüğü', 'ManageActivityLog', 'Configuration', 1),
(14, 'E-posta Hesapları', 'ManageEmailAccounts', 'Configuration', 1),
(15, 'Bankalar', 'ManageBanks', 'Configuration', 1),
(16, 'Banka Hesapları', 'ManageBankAccounts', 'Configuration', 1),
(17, 'Sistem Günlüğü', 'ManageSystemLog', 'System', 1),
(18, 'E-posta Kuyruğu', 'ManageMessageQueue', 'System', 1),
(19, 'Zamanlanmış Görevler', 'ManageScheduleTasks', 'System', 1),
(20, 'Üyelik Paketleri', 'ManageMembershipPackages', 'System', 1),
(21, 'Bileşenler', 'ManageWidgets', 'Content Management', 1),
(22, 'Firma Lisans Belge Yüklemeleri', 'ManageCompanyTransportationLicenseUploads', 'System', 1),
(23, 'Nakit Akışı', 'ManageCashFlow', 'Accounting', 1),
(24, 'Faturalandırma', 'ManageInvoice', 'Accounting', 1),
(25, 'Gelir', 'ManageRevenue', 'Accounting', 1),
(26, 'Sistem Müşterileri', 'ManageClients', 'Clients', 1),
(27, 'Çalıştığım Firmalarım', 'ManageClientCompanySubscriptions', 'Clients', 1),
(28, 'Firma Bul', 'ManageCompanyFinder', 'Clients', 1),
(29, 'Firmalar', 'ManageCompanies', 'Company', 1),
(30, 'Firma Puanları', 'ManageCompanyBonuses', 'Company', 1),
(31, 'Firma Taşıyıcıları', 'ManageCompanyCarrierVendors', 'Company', 1),
(32, 'Firma Kategorileri', 'ManageCompanyCategories', 'Company', 1),
(33, 'Firma Lisansları', 'ManageCompanyTransportationLicenses', 'Company', 1),
(34, 'Firma Araçları', 'ManageCompanyVehiclePortfolio', 'Company', 1),
(35, 'Firma Yetkilileri', 'ManageCompanyUsers', 'Company', 1),
(36, 'Müşteriler', 'ManageCustomers', 'Customers', 1),
(37, 'Yükleme Rampaları', 'ManageLoadingRamps', 'LoadingRamps', 1),
(38, 'Yükleme Rampası Takvimleri', 'ManageLoadingRampSchedules', 'LoadingRamps', 1),
(39, 'Yükleme Rampası Takvim Şablonları', 'ManageLoadingRampSchedulePatterns', 'LoadingRamps', 1),
(40, 'Yükleme Rampası Takvim Şablon Zamanları', 'ManageLoadingRampSchedulePatternTimes', 'LoadingRamps', 1),
(41, 'Materyaller', 'ManageMaterials', 'Materials', 1),
(42, 'Materyal Grupları', 'ManageMaterialGroups', 'Materials', 1),
(43, 'Araç Kasa Markaları', 'TransportVehicleTillTypes', 'TransportVehicleTillTypes', 1),
(44, 'Araç Klima Markaları', 'TransportVehicleClimateTypes', 'TransportVehicleClimateTypes', 1),
(45, 'Araç Asansör Markaları', 'TransportVehicleLiftTypes', 'TransportVehicleLiftTypes', 1),
(46, 'Araç Sigorta Firmaları', 'TransportVehicleInsuranceCompanies', 'TransportVehicleInsuranceCompanies', 1),
(47, 'Araç Sahiplik Durumları', 'VehicleOwnershipStatuses', 'VehicleOwnershipStatuses', 1),
(48, 'Malzeme Ürün Türleri,', 'ManageMaterialProductGroups', 'MaterialProductGroups', 1),
(49, 'Materyal Grubu Ekle/Düzenle', 'CreateOrUpdateMaterialGroup', 'Materials', 1),
(50, 'Materyal Grubu Sil', 'DeleteMaterialGroup', 'Materials', 1),
(51, 'Taşıma Lisansları', 'ManageTransportationLicenses', 'Transport', 1),
(52, 'Taşıma Emirleri', 'ManageTransportOrders', 'TransportOrder', 1),
(53, 'Firma Siparişleri', 'ManageCompanyTransportOrders', 'TransportOrder', 1),
(54, 'Firma Siparişleri', 'ManageAllowedCompanySaleOrders', 'TransportOrder', 1),
(55, 'Taşıma Emirleri Menüsü', 'ManageTransportOrdersMenu', 'TransportOrder', 1),
(56, 'Alınan Taşıma Emirleri', 'ManageTransportOrdersAssigned', 'TransportOrder', 1),
(57, 'Açılan Taşıma Emirleri', 'ManageTransportOrdersOpened', 'TransportOrder', 1),
(58, 'Taşıma Emri Oluştur', 'CreateTransportOrder', 'TransportOrder', 1),
(59, 'Mutabakat İsteğini İptal Et', 'CancelTransportOrder', 'TransportOrder', 1),
(60, 'Taşıma Emri Dosyaları', 'ManageTransportOrderAttachments', 'TransportOrder', 1),
(61, 'Taşıma Emri Geçmişi', 'ManageTransportOrderHistory', 'TransportOrder', 1),
(62, 'Taşıma Emri Düzenle', 'TransportOrderEdit', 'TransportOrder', 1),
(63, 'Taşıma Emri Materyalleri', 'ManageTransportOrderVehicleMaterials', 'TransportOrder', 1),
(64, 'Taşıma Emri Durumları', 'ManageTransportOrderStatuses', 'TransportOrder', 1),
(65, 'Taşıma Emri Araçları', 'ManageTransportOrderVehicles', 'TransportOrder', 1),
(66, 'Taşıma Emri Araç Rotaları', 'ManageTransportOrderVehicleRoutes', 'TransportOrder', 1),
(67, 'Taşıma Emri Araç Rota Geçmişi', 'ManageTransportOrderVehicleRouteHistory', 'TransportOrder', 1),
(68, 'Km Farkı Listesi', 'ManageTransportOrderKmDifferenceRequests', 'TransportOrder', 1),
(69, 'Lojistik Km Farkı Listesi', 'ReadTransportOrderKmDifferenceRequests', 'TransportOrder', 1),
(70, 'İhaleler', 'ManageTransportRequests', 'TransportRequest', 1),
(71, 'İhaleler Menüsü', 'ManageTransportRequestsMenu', 'TransportRequest', 1),
(72, 'İhalelerim', 'ManageMyTransportRequests', 'TransportRequest', 1),
(73, 'Spot Araç Talebi Oluştur', 'CreateSpotTransportRequest', 'TransportRequest', 1),
(74, 'Proje İhalesi Oluştur', 'CreateProjectTransportRequest', 'TransportRequest', 1),
(75, 'İhale Teklifleri', 'ManageTransportRequestBiddings', 'TransportRequest', 1),
(76, 'Fiyat Tekliflerim', 'ManageTransportRequestMyBiddings', 'TransportRequest', 1),
(77, 'İhale Teklif Durumları', 'ManageTransportRequestBiddingStatuses', 'TransportRequest', 1),
(78, 'İhale Adresleri', 'ManageTransportRequestDestinations', 'TransportRequest', 1),
(79, 'İhale Adres Tipleri', 'ManageTransportRequestDestinationTypes', 'TransportRequest', 1),
(80, 'İhale Rota Malzemeleri', 'ManageTransportRequestDestinationMaterials', 'TransportRequest', 1),
(81, 'İhale Davetleri', 'ManageTransportRequestInvitees', 'TransportRequest', 1),
(82, 'İhale Durumları', 'ManageTransportRequestStatuses', 'TransportRequest', 1),
(83, 'İhale İzleme Listeleri', 'ManageTransportRequestWatchLists', 'TransportRequest', 1),
(84, 'Taşıma Durumları', 'ManageTransportStatuses', 'Transport', 1),
(85, 'Araçlarım', 'ManageTransportVehicles', 'Transport', 1),
(86, 'Araç Kasa Tipleri', 'ManageTransportVehicleBoxTypes', 'Transport', 1),
(87, 'Araç Kasa Tipi Ekle/Düzenle', 'CreateOrUpdateTransportVehicleBoxType', 'Transport', 1),
(88, 'Araç Kasa Tipi Sil', 'DeleteTransportVehicleBoxType', 'Transport', 1),
(89, 'Dönüş Yükü Planlama', 'ManageTransportVehicleReturnLoadPlan', 'Transport', 1),
(90, 'Araç Tipleri', 'ManageTransportVehicleTypes', 'Transport', 1),
(91, 'Araç Tipi Ekle/Düzenle', 'CreateOrUpdateTransportVehicleType', 'Transport', 1),
(92, 'Araç Tipi Sil', 'DeleteTransportVehicleType', 'Transport', 1),
(93, 'Ölçü Birimleri', 'ManageUnitOfMeasures', 'Configuration', 1),
(94, 'Mesajlar', 'ManageUserMessages', 'Users', 1),
(95, 'Araç Markaları', 'ManageVehicleBrands', 'Vehicle', 1),
(96, 'Araç Marka Modelleri', 'ManageVehicleBrandModels', 'Vehicle', 1),
(97, 'Romörk Tipleri', 'ManageTrailerTypes', 'Vehicle', 1),
(98, 'Romörkler', 'ManageTrailers', 'Vehicle', 1),
(99, 'Blog', 'ManageBlog', 'Content Management', 1),
(100, 'Plugin Yönetimi', 'ManagePlugins', 'Configuration', 1),
(101, 'Ticket Yönetimi', 'ManageTickets', 'Configuration', 1),
(102, 'Ticket Dosyaları', 'ManageTicketAttachments', 'Ticket', 1),
(103, 'Raporlar', 'ManageReports', 'Reports', 1),
(104, 'Müşteri Raporları (Yükveren)', 'ManageCustomerReports1', 'Reports', 1),
(105, 'Müşteri Raporları (Komisyoncu)', 'ManageCustomerReports2', 'Reports', 1),
(106, 'Sevkiyat Raporları', 'ManageTransportOrderReports', 'Reports', 1),
(107, 'Sevkiyat Raporları (Yükveren)', 'ManageDailyTransportOrderReports1', 'Reports', 1),
(108, 'Sevkiyat Raporları (Lojistik)', 'ManageDailyTransportOrderReports2', 'Reports', 1),
(109, 'Taşıma Türleri', 'ManageTransportTypes', 'Transport', 1),
(110, 'Adres Türleri', 'ManageTransportDestinationTypes', 'TransportDestinations', 1),
(111, 'Adreslerim', 'ManageTransportDestinations', 'TransportDestinations', 1),
(112, 'Taşıma Bedelleri', 'ManageTransportDestinationPrices', 'TransportDestinations', 1),
(113, 'Adres Mesafe Sağlayıcıları', 'ManageTransportDestinationDistanceProviders', 'TransportDestinations', 1),
(114, 'Adres Mesafeleri', 'ManageTransportDestinationDistances', 'TransportDestinations', 1),
(115, 'Primler', 'ManageBonus', 'Bonus', 1),
(116, 'Durak Primleri', 'ManageBonusStation', 'Bonus', 1),
(117, 'Bölgeler', 'ManageRegions', 'Regions', 1),
(118, 'Yakıt Tüketim Oranı', 'ManageFuelConsumptionRate', 'FuelConsumptionRate', 1),
(119, 'Araç Bölge Maaş', 'ManageTransportVehicleWage', 'ManageTransportVehicleWage', 1),
(120, 'Masraf Türleri', 'ManageExpenseTypes', 'Expenses', 1),
(121, 'Navlun Bedeli', 'ManageFreightPrice', 'Customers', 1),
(122, 'Müşteri Yakıt', 'ManageFuelPriceFromCustomer', 'Customers', 1),
(123, 'Müşteri Fiyat Bilgileri', 'ManageCustomerRateCard', 'Customers', 1),
(124, 'Kamyoncu Hakedişleri', 'ManageTransportVehicleClearance', 'TransportVehicles', 1),
(125, 'Araç Sahiplik Durumları', 'ManageTransportVehicleOwnershipTypes', 'Transport', 1),
(126, 'Araç Geçiş Tipleri', 'ManageTransportVehicleTollTypes', 'Transport', 1),
(127, 'UETDS Bildirimleri', 'ManageUETDSNotifications', 'Transport', 1),
(128, 'Formüller', 'ManageFormulas', 'Formulas', 1),
(129, 'Matematiksel İşleçler', 'ManageFormulaMathOperators', 'Formulas', 1),
(130, 'Formül Parametreleri', 'ManageFormulaParameters', 'Formulas', 1),
(131, 'Araç Çalışma Durumları', 'ManageTransportVehicleDailyOutOfServices', 'TransportVehicles', 1),
(132, 'Araç Durumları', 'ManageTransportVehicleStatuses', 'TransportVehicles', 1),
(133, 'Firma API Bilgileri', 'ManageCompanyApis', 'Company', 1),
(134, 'Araç Masrafları', 'ManageTransportVehicleExpenses', 'TransportVehicles', 1),
(135, 'Müşteri Hakedişleri', 'ManageCustomerClearances', 'Customers', 1),
(136, 'Promosyonlar', 'ManagePromotion', 'Promotions', 1),
(137, 'Cari Hesaplar', 'ManageCurrentAccounts', 'Accounting', 1),
(138, 'Otoyol Geçiş Ücretleri', 'ManageTransportDestinationPaidRoads', 'TransportDestinations', 1),
(139, 'İrsaliye Tipleri', 'ManageWaybillTypes', 'Waybills', 1),
(140, 'Yakıt Alımları', 'ManageFuelPurchases', 'FuelPurchase', 1);
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'SystemAdministrator';
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'Operational' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'Driver' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'Support' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'SystemClient' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'BrokerAdministrator' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'BrokerEmployee' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'LogisticsCarrierAdministrator' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'LogisticsCarrierEmployee' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'ShipperAdministrator' WHERE p.SystemName IN ('SystemAccess');
GO
INSERT INTO PermissionRecord_Role_Mapping (PermissionRecord_Id, UserRole_Id)
SELECT p.Id, r.Id FROM PermissionRecord p JOIN UserRole r ON r.SystemName = 'ShipperEmployee' WHERE p.SystemName IN ('SystemAccess');
GO
